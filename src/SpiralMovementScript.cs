/*
 * Moves the object each frame along a sine and cosine path whose radius keeps growing, so it
 * traces an outward spiral while active.
 */
using UnityEngine;

public class SpiralMovementScript : MonoBehaviour {

	private Transform myTransform;
	public float spiralMoveSpeed;
	public float speed = 10.0f;
	public float spiralSize = 1;
	public float spiralGrowSpeed = 0.5f;


	void Awake () {
		myTransform = transform;
	}
	

	void Update () {
		if(gameObject.active){
			myTransform.Translate(Vector3.right * (Mathf.Sin (Time.time * spiralMoveSpeed) * spiralSize) * Time.deltaTime);
			myTransform.Translate(Vector3.down * (Mathf.Cos (Time.time * spiralMoveSpeed) * spiralSize) * Time.deltaTime);
			// Widens the spiral by a tenth of spiralGrowSpeed per second, so the default 0.5 adds
			// 0.05 per second.
			spiralSize = spiralSize + (Time.deltaTime * (spiralGrowSpeed/10));        
		}
	}
}
