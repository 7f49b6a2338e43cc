using UnityEngine;

public class PlayerMultiMissileProjectileScript : MonoBehaviour {

	public GameObject explosionPrefab;

	private Transform myTransform;
	public float projectileSpeed = 7;
	private float amountToMove;

    private Vector3 inactiveWeaponPos = new Vector3(-20, -20, 0); //this is where the object is moved to when not in use - so its "deactivated"

	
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
		// Touching the boundary also returns the missile to its parked position.
		if (otherObject.tag == "enemy" || otherObject.tag == "miniBoss" || otherObject.tag == "boss" || otherObject.tag == "Boundary")
		{
			//power down and hide
			myTransform.position = inactiveWeaponPos;
			// Resetting rotation matters because each volley adds its spread angle onto the
			// current rotation.
			myTransform.rotation = Quaternion.identity;
			gameObject.active = false;
		}
	}
}
