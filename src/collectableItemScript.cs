/*
 * Makes a pickup that starts inactive. Once activated, it falls at its own speed with z held at 0.
 * When it touches the Player, it parks off-screen and turns off, ready to be reused.
 */
using UnityEngine;

public class collectableItemScript : MonoBehaviour {

	new Transform transform;
	float movementSpeed;
	public float minMovementSpeed = 1f;
	public float maxMovementSpeed = 10f;
	
	Vector3 inactiveAmmoPickupPos = new Vector3(-30f, 20f, 0);
	
	void Awake () 
	{
		transform = base.transform;
		movementSpeed = Random.Range (minMovementSpeed, maxMovementSpeed);
		// The speed is picked once and halved, so the defaults fall 0.5 to 5 units per second.
		movementSpeed = movementSpeed/2f;
		gameObject.active = false;
			
	}

	void Update ()
	{
		if(gameObject.active)
		{
			transform.Translate(Vector3.down * movementSpeed * Time.deltaTime);
			transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		}
	}
	
	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "Player")
		{
			// Parking and deactivating leaves the object ready for the dropper to move and
			// reactivate it.
			transform.position = inactiveAmmoPickupPos;
			gameObject.active = false;
		}
	}	
}
