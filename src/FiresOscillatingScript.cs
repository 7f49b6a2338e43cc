/*
 * An enemy gun that pools projectiles in Awake and, after an initial delay, fires one every
 * timeToShoot seconds. Each shot's aim turns by degreeToAlterAim and snaps back to
 * initialAimDegree every oscillationReset shots.
 */
using UnityEngine;

public class FiresOscillatingScript : MonoBehaviour 
	{
	int projectileCounter;
	int shotsFired, shotsSinceAimReset;
	
	float shootTimer, aimDegree;
	
	public float initialShotDelay = 0.0f;
	public float timeToShoot = 5f;
	public float initialAimDegree = 0f;
	public float degreeToAlterAim = 0f;
	public float oscillationReset; 
	
	public int maxActiveProjectiles = 20;
	
	Transform myTransform;
	
	public GameObject Projectile;
	
	public AudioClip fireSoundclip;
	
	Vector3 projectilePoolPosition = new Vector3(-12f, 0f, 0f); 
	
	/// <summary>
	/// Has 38 slots, of which Awake fills only the first maxActiveProjectiles, so that count must
	/// stay at or below 38.
	/// </summary>
	GameObject[] ProjectileArray = new GameObject[38];
	
	void Awake () 
		{
		myTransform = transform;
	
		shootTimer = timeToShoot;
		
		aimDegree = initialAimDegree;
		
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
				
				shotsFired++;
				shotsSinceAimReset++;
				
				// The aim changes before fireShot checks the reset. Example: initial 0, step 10,
				// reset 3 fires at 10, 20, 0, 10, 20, 0.
				aimDegree += degreeToAlterAim;
				
				fireShot();
				}
			}
		}	
	
	void fireShot()
		{
		
		if(shotsSinceAimReset == oscillationReset)
			{
			aimDegree = initialAimDegree;
			
			shotsSinceAimReset = 0;
			}

		// shotsFired is raised before use, so with 20 projectiles the shots use slots 1 to 19,
		// then 0, then 1 again.
		if(shotsFired == maxActiveProjectiles)
			{shotsFired = 0;}
		
		ProjectileArray[shotsFired].transform.position = myTransform.position;
		
		GameObject projectile = ProjectileArray[shotsFired];
		
		// A reused shot keeps its last turn, so it is cleared before the new aim.
		projectile.gameObject.transform.rotation = Quaternion.identity;
		projectile.gameObject.transform.Rotate(Vector3.forward, aimDegree);
				
		projectile.gameObject.active = true;		
		
		audio.Play();
		}	
	}
