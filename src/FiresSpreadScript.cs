/*
 * An enemy gun that pools projectiles in Awake and, after initialShotDelay, fires a pair every
 * timeToShoot seconds. One projectile of each pair is turned by -dualSpreadDegree and the other by
 * +dualSpreadDegree about z.
 */
using UnityEngine;

public class FiresSpreadScript : MonoBehaviour 
	{
	int projectileCounter;
	int shotsFired;
	
	float shootTimer;

	public float initialShotDelay = 0;
	public float dualSpreadDegree = 0;
	public float timeToShoot = 5;
	
	public int maxActiveProjectiles = 10;
	
	Transform myTransform;
	
	public GameObject Projectile;
	
	public AudioClip fireSoundclip;
	
	Vector3 projectilePoolPosition = new Vector3(-12f, 0f, 0f); 
	
	/// <summary>
	/// Has 30 slots, of which Awake fills only the first maxActiveProjectiles, so that count must
	/// stay at or below 30.
	/// </summary>
	GameObject[] ProjectileArray = new GameObject[30];
	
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
		
		// A reused shot keeps its last turn, so it is cleared before the new angle.
		projectile.gameObject.transform.rotation = Quaternion.identity;
		projectile.gameObject.transform.Rotate(Vector3.forward, -dualSpreadDegree);
				
		projectile.gameObject.active = true;		
		
		audio.Play();
		
		// Each pair takes two consecutive slots, and the wrap check runs only after both, on exact
		// equality. The index meets maxActiveProjectiles only if that count is even. Example: with
		// 10, pairs use slots 0-1, 2-3 up to 8-9, then start again at 0.
		shotsFired++;
	
		ProjectileArray[shotsFired].transform.position = myTransform.position;
		
		GameObject projectile2 = ProjectileArray[shotsFired];
		
		projectile2.gameObject.transform.rotation = Quaternion.identity;
		projectile2.gameObject.transform.Rotate(Vector3.forward, dualSpreadDegree);
				
		projectile2.gameObject.active = true;		
		
		shotsFired++;
		
		if(shotsFired == maxActiveProjectiles)
			{shotsFired = 0;}
		}	
	}
