using UnityEngine;

public class PlayerProjectileScript : MonoBehaviour {

	public GameObject explosionPrefab;

	private Transform myTransform;
	public float projectileSpeed = 12;
	private float amountToMove;
	public GameObject sparkParticleObject;
    private Vector3 PlayerProjectilePoolPosition = new Vector3(-19, -1, 0);
	
	// Use this for initialization
	void Awake () 
	{
		gameObject.active = false; //deactivate on start
		myTransform = transform; //use cached transform to avoid recursive calls to the transform proper
		amountToMove = projectileSpeed * Time.deltaTime;
	}

	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(gameObject.active) //if the object is active
		{
			amountToMove = projectileSpeed * Time.deltaTime;
			myTransform.Translate(Vector3.up * amountToMove);
		}
	}
	
	void OnTriggerEnter(Collider otherObject) //collision based destruction
	{
		if (otherObject.tag == "enemy" || otherObject.tag == "miniBoss" || otherObject.tag == "boss" || otherObject.tag == "Boundary")
		{
            // Sparks appear on boundary contact as well as on enemies.
            Instantiate(sparkParticleObject, myTransform.position, Quaternion.identity); //instantiate sparks at the location of contact where the projectile was
			// This projectile parks at its own position, apart from the -20,-20 spot used by the
			// other weapons.
			myTransform.position = PlayerProjectilePoolPosition;
			gameObject.active = false;
		}
	}
}
