using UnityEngine;

public class PlayerEnergyDiscProjectileScript : MonoBehaviour {

	private Transform myTransform; //the ojects transform
	public float speed = 0.8f;
	public GameObject sparksEffectObject;
	private float gameTimer;
	private float amtToMove;
	public float sinWaveMovementWidth = 3.5f; //width of path of sin wave movement
	public float sinWaveMovementSpeed = 5.5f; //speed of sin wave movement
	public float objectLifetime = 10; //amount of time the object exists in the game world
	private Vector3 inactiveWeaponPos = new Vector3(-20,-20,0); //this is where the object is moved to when not in use - so its "deactivated"

	// Use this for initialization
	void Awake () 
	{
		gameTimer = 0;
		gameObject.active = false; //deactivate on start
		myTransform = transform; //use cached transform to avoid recursive calls to the transform proper
		amtToMove = speed * Time.deltaTime;
	}

	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if(gameObject.active) //if the object is active
		{
			gameTimer += Time.deltaTime; //time based deactivation
			amtToMove = speed * Time.deltaTime;
			// Z is forced to 0 every step to keep the disc on the play plane.
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y,0);

			// The sideways swing that follows uses width/10; the default 3.5 gives up to 0.35
			// units per step, changing side with sin of time.
			myTransform.Translate(Vector3.up * amtToMove); //move forward
			//SIN wave rotate back and forth - mouse direction is not taken into account here
			myTransform.Translate(Vector3.right * Mathf.Sin(Time.time * sinWaveMovementSpeed) * (sinWaveMovementWidth/10));
			
			//if the object lifetime has elapsed
			if(gameTimer >= objectLifetime)
			{
				//power down and hide
				myTransform.position = inactiveWeaponPos;
				// Clearing the timer and rotation lets the next launch start from a fresh state.
				gameTimer = 0;
				myTransform.rotation = Quaternion.identity;
				gameObject.active = false;
			}
		}
		}
	
	void OnTriggerEnter(Collider otherObject) //spark effect on contact with enemies
	{
		if (otherObject.tag == "enemy" || otherObject.tag == "miniBoss" || otherObject.tag == "boss")
		{
			//explode
			Instantiate(sparksEffectObject, myTransform.position, Quaternion.identity);
		}
	}
}
