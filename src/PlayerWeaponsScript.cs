/*
 * Reads input each frame while the level is active. Space fires pooled shots on a 0.4 s cooldown.
 * A held left mouse button charges and then sustains a beam. Z toggles a shield. The beam and the
 * shield both drain powerUpEnergy, which the bar shows.
 */
using UnityEngine;
using System.Collections;

public class PlayerWeaponsScript : MonoBehaviour {
	
	
	new Transform transform;
	public PlayerScript playerScript;
	public loadScreenScript loadingScript;
	public PlayerLaserBeamControlScript laserControlScript;
	
	public UIProgressBar powerUpBar;
	private bool firingLaser;
	
	public GameObject playerShield;
	public GameObject LaserType1;
	public float powerUpEnergy = 1f;
	float chargedLaserPowerCost = 0.3f;
	float shieldPowerCost = 0.2f;
	int shotsFired;
	int maxProjectiles = 6;
	Vector3 PlayerProjectilePoolPosition = new Vector3(-19f,-1f,0f);
	/// <summary>
	/// Only the first maxProjectiles slots are filled and cycled.
	/// </summary>
	GameObject[] LaserArray = new GameObject[7];
	
	public AudioClip fireSoundclip;
	public AudioClip laserChargingSoundClip;
	
	float gameTimer;
	float coolDownTimer = 0.4f;
	float laserCoolDown;
	void Awake () 
	{
		firingLaser = false;
		powerUpEnergy = 1f;
		particleSystem.enableEmission = false;
		playerShield.renderer.enabled = false;
		playerShield.active = false;
		
		transform = base.transform;
		
		shotsFired = 0;
		
		for(int i = 0; i < maxProjectiles; i++)
		{
			LaserArray[i] = (GameObject)(GameObject.Instantiate(LaserType1, PlayerProjectilePoolPosition, Quaternion.identity));
		}
	}
	
	void Update()
	{
		if(loadingScript.levelActive)
		{
			// powerup energy indicator
			powerUpBar.Value = powerUpEnergy;
				
			gameTimer += Time.deltaTime;
			laserCoolDown-= Time.deltaTime;
			
			
			if(firingLaser == true)
			{
				// The beam drains 0.3 per second, so a full bar lasts about 3.3 s.
				powerUpEnergy -= chargedLaserPowerCost * Time.deltaTime;
			}
			
			if(powerUpEnergy > 1f)
			{
				powerUpEnergy = 1f;
			}
			
			if(playerShield.active == true)
			{
				// The shield drains 0.2 per second, so a full bar lasts about 5 s. Below zero,
				// invulnerability and the shield turn off together.
				powerUpEnergy -= shieldPowerCost * Time.deltaTime;
				if(powerUpEnergy < 0)
				{
					scoreScript.invulnerable = false;
					playerShield.renderer.enabled = false;
					playerShield.active = false;
				}
			}
			
			// Holding Space fires every 0.4 s, because laserCoolDown keeps counting down each
			// frame.
			if(Input.GetKey(KeyCode.Space) && laserCoolDown < 0f && playerScript.isPlaying == true)
			{
				fireLaser ();
				audio.clip = fireSoundclip;
				audio.volume = 0.5f;
				audio.Play();
			}

			if(Input.GetMouseButtonDown(0) && powerUpEnergy > 0f && GameManagerScript.isChargedLaserUnlocked() == true && playerScript.isPlaying == true)
			{
				StartCoroutine(chargeLaser());
			}
			
			// Release, or empty energy while the beam fires, stops the beam and its sound.
			if(Input.GetMouseButtonUp(0) || (firingLaser && powerUpEnergy < 0))
			{
				firingLaser = false;
				audio.Stop();
				laserControlScript.resetLaser();
			}
			
			// The same press flips both invulnerable and the shield, so they stay paired.
			if(Input.GetKeyDown("z") && powerUpEnergy > 0f && GameManagerScript.isShieldUnlocked() == true && playerScript.isPlaying == true)
			{
				scoreScript.invulnerable = !scoreScript.invulnerable;
				activateShield();
			}
		}
	}
	void fireLaser()
	{
		laserCoolDown = coolDownTimer;
		// Multiplying z by 0 pins the shot to the z = 0 plane.
		Vector3 bulletpos = new Vector3(transform.position.x,transform.position.y, transform.position.z*0);

				LaserArray[shotsFired].transform.position = bulletpos;
				LaserArray[shotsFired].gameObject.active = true;
		shotsFired+=1;
		
		// Round-robin through the pool: after slot 5 it wraps to 0, so a seventh shot reuses the
		// first one.
		if(shotsFired >= maxProjectiles)
		{
			shotsFired = 0;
		}
	}
	
	/// <summary>
	/// After a 1.5 s charge with particles, the beam turns on if the button is still held and then
	/// drains energy each step.
	/// </summary>
	IEnumerator chargeLaser()
	{
		audio.clip = laserChargingSoundClip;
		audio.volume = 1.0f;
		audio.Play();
		particleSystem.enableEmission = true;
		yield return new WaitForSeconds(1.5f);
		particleSystem.enableEmission = false;
		// A release during the charge leaves firingLaser unset, and the mouse-up branch in Update
		// has already stopped the sound.
		if(Input.GetMouseButton(0))
		{
			firingLaser = true;
			laserControlScript.showLaser();
		}
	}
	
	void activateShield()
	{
		if(!playerShield.active)
		{
			playerShield.active = true;
			playerShield.renderer.enabled = true;
		}
		else if (playerShield.active)
		{
			playerShield.active = false;
			playerShield.renderer.enabled = false;
		}
	}
}
