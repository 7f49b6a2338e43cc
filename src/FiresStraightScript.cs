/*
 * An enemy ship that pools maxActiveProjectiles projectiles in Awake and, after initialShotDelay,
 * fires one every timeToShoot seconds with its rotation left as it is, cycling through the pool.
 * When the ship touches the player or a boundary, it moves to its own pool position and
 * deactivates.
 */
using UnityEngine;

public class FiresStraightScript : MonoBehaviour 
	{
	int projectileCounter;
	int shotsFired;
	
	float shootTimer;
	
	public float initialShotDelay = 0;
	public float timeToShoot = 5;
	
	public int maxActiveProjectiles = 8;
	
	Transform myTransform;
	
	public GameObject Projectile;
	
	public AudioClip fireSoundclip;
	
	Vector3 projectilePoolPosition = new Vector3(-12f, 0f, 0f);
	Vector3 enemyShipPoolPosition = new Vector3(-12f, 15f, 0f);
	
	/// <summary>
	/// Has 15 slots, of which only the first maxActiveProjectiles (8 by default) are filled.
	/// </summary>
	GameObject[] ProjectileArray = new GameObject[15];
	
	void Awake () 
		{
		myTransform = transform;
	
		shootTimer = timeToShoot;
		
		while(projectileCounter < maxActiveProjectiles)
			{
			ProjectileArray[projectileCounter] = 
				(GameObject) Instantiate(Projectile, projectilePoolPosition, Quaternion.identity);
		
			projectileCounter++;
			}
		
		audio.clip = fireSoundclip;
		audio.volume = 0.2f;
		}
	
	void Update () 
		{
		if(gameObject.active == true)
		  {	
		  initialShotDelay -= Time.deltaTime;
		  
		  shootTimer -= Time.deltaTime;
		  
		  // Both timers count down together, so the first shot waits for the longer of the two.
		  // Example: delay 7 and interval 5 fire at 7 s, then at 12 s.
		  if(initialShotDelay < 0  && shootTimer < 0 )
				{
				shootTimer = timeToShoot;
				fireShot();
				}
		  }
		}	
	
	
	
	void fireShot()
		{
		ProjectileArray[shotsFired].transform.position = myTransform.position;
		
		GameObject projectile = ProjectileArray[shotsFired];
				
		projectile.gameObject.active = true;		
		
		audio.Play();
		
		
		shotsFired++;
		
		// Example: with 8 projectiles, slots 0 to 7 are reused in order.
		if(shotsFired >= maxActiveProjectiles)
			{shotsFired = 0;}
		}	
	
	void OnTriggerEnter (Collider otherObject) 
		{
		if(otherObject.tag == "Player" || otherObject.tag == "Boundary")
			{
			myTransform.transform.position = enemyShipPoolPosition;
			
			gameObject.active = false;
			}
		}
	}
