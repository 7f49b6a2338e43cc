/*
 * Keeps a mini boss hidden until ActivateMiniBoss is called, and in destructor spawns an explosion
 * at its position, tells the boss script, then destroys itself.
 */
using UnityEngine;

public class miniBossClassBaseScript : MonoBehaviour {
	
	//script references
	public BossClassBaseScript bossScript;
	
	//gameObject reference
	public GameObject explosion;
	
	//transform reference
	Transform myTransform;
	Transform offScreenPos;
	
	Vector3 explosionPosition = new Vector3 (0, 0, 0 );
	
	void Awake () {
		myTransform = transform;
		gameObject.active = false;
	}
	
	void Update () {
		
	}
	
	public void ActivateMiniBoss(){
		gameObject.active = true;
	}
	
	public void destructor(){
		// The position is read before Destroy removes the object.
		explosionPosition = myTransform.position;
		Instantiate(explosion, explosionPosition, Quaternion.identity);
		bossScript.miniBossDestroyed();
		Destroy(gameObject);
	}
}
