/*
 * Runs an enemy laser cycle. After timeToShoot seconds it plays a charge sound and spawns a charge
 * effect, waits laserChargeTime, then shows the beam through the control script. Once
 * laserBeamDuration has passed, it resets the beam.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireLaserBeamScript : MonoBehaviour 
	{
	Transform myTransform;
	
	public AudioClip laserChargingSoundClip;
	
	public GameObject laserChargeParticleEffect;
	
	public EnemyLaserBeamControlScript laserControlScript;
		
	float gameTimer, beamTimer;
	public float timeToShoot = 4;
	public float laserBeamDuration = 1.5f;
	public float laserChargeTime = 1;
	
	bool isFiringLaser = false;
	bool isChargingLaser = false;
		
	void Awake () 
		{
		particleSystem.enableEmission = false;
		gameTimer = 0;
		isFiringLaser = false;
		
		isChargingLaser = false;
			
		myTransform = transform;
		}

	
	void Update () 
		{
		// gameTimer is zeroed when charging starts and keeps running through the charge and the
		// beam. With the defaults (1 + 1.5 = 2.5 s active), a new charge starts every 4 s.
		gameTimer += Time.deltaTime;
		
		if(isFiringLaser == true)
			{
			isChargingLaser = false;
			
			beamTimer += Time.deltaTime;
			
			if(beamTimer > laserBeamDuration)
				{
				laserControlScript.resetLaser();
								
				beamTimer = 0;
				
				isFiringLaser = false;
				}
			}
		
		else if(gameTimer > timeToShoot && isChargingLaser == false)
			{
			gameTimer = 0;
			
			isChargingLaser = true;
			StartCoroutine(chargeLaser()); 
			}
		}
	
	
	IEnumerator chargeLaser()
		{
		//plays laser charge sound effect
		audio.clip = laserChargingSoundClip;
		audio.volume = 1;
		audio.Play();
		
		//instantiates charge particle effect
		Instantiate(laserChargeParticleEffect, myTransform.position, Quaternion.identity);

		
		yield return new WaitForSeconds(laserChargeTime);
		
		
		audio.Stop();
		
		isFiringLaser = true;
		
		//displays laser beam//
		laserControlScript.showLaser();
		}

	}
