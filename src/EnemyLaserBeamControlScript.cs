/*
 * Draws an enemy laser with a LineRenderer and checks for hits with a repeating raycast. showLaser
 * turns the line on and starts raycastDetect every 0.05 s. Update then grows the beam along local
 * z until the raycast reports a Player hit, and after that holds its length at the distance to the
 * target. resetLaser shrinks the beam, hides the line and effect, and stops the raycasts.
 */
using UnityEngine;

public class EnemyLaserBeamControlScript : MonoBehaviour 
	{
	Transform myTransform;

	float amtToGrow;
	
	public float growSpeed = 1f;
	
	float lineLength = 0.01f;
	
	public AudioClip laserFiringSoundClip;
	
	public float rayCastDetectionAdjustment = 1f;
	
	public float beamLengthAdjustment = 1f;
	
	
	bool isShowingLaser, isColliding;
	
	
	RaycastHit hitInfo;
	
	public GameObject particleObject;
	
	
	
	void Awake () 
		{
		myTransform = transform;
		
		LineRenderer line = GetComponent<LineRenderer>();
		line.enabled = false;
		
		lineLength = 0.01f;
		particleObject.active = false;
		}	
	
	
	public void showLaser()
		{
		// The IsInvoking check below keeps a second repeating raycast from starting if the laser
		// is already showing.
		isShowingLaser = true; 
		
		//check if already raycasting
		if(IsInvoking("raycastDetect") == false)
			{InvokeRepeating("raycastDetect", 0.0f, 0.05f);}
		
		LineRenderer line = GetComponent<LineRenderer>();
		line.enabled = true;
		}
	
	
	
	/// <summary>
	/// The ray reaches lineLength times rayCastDetectionAdjustment, so it covers only about the
	/// drawn beam; if something not tagged Player is hit first, it counts as a miss.
	/// </summary>
	void raycastDetect()
		{
		
		
		//shoots raycast from base of beam//
		if(Physics.Raycast (gameObject.transform.position, gameObject.transform.forward, 
	            out hitInfo, lineLength * rayCastDetectionAdjustment) && hitInfo.collider.tag == "Player")
			{
			isColliding = true;
			
			//move particle prob to laser attack target on collision//
			particleObject.transform.position = hitInfo.collider.transform.position;
			particleObject.active = true;
			
			//if projectile is able to deal damage, deal it//
			if(hitInfo.collider.GetComponent<takesDamageScript>())
				{
				// Damage is sent on every 0.05 s tick while the player stays in the beam, and only
				// when it has a takesDamageScript.
				hitInfo.collider.SendMessage("takeDamage");
				}
			}
		
		else
			{
			//stop particle effect when OR once no longer colliding//
			particleObject.active = false;
			
			
			isColliding = false;
			}
		}
	
	
	public void resetLaser()
		{
		lineLength = 0.01f;
		
		LineRenderer line = GetComponent<LineRenderer>();
		line.enabled = false;
		
		isShowingLaser = false;
		isColliding = false;
		
		//stops particle effect that shows laser laser attack or target//
		particleObject.active = false;
		
		CancelInvoke("raycastDetect");
		}
	
	
	void Update () 
		{
		if(isShowingLaser == true)
			{
			//plays beam sound loop, starting it again only once it has stopped//
			if(audio.isPlaying == false)
				{
				audio.clip = laserFiringSoundClip;
				audio.volume = 1;
				audio.Play();
				}
			
			
			if(isColliding == false)
				{
				Vector3 posToGoTo = new Vector3(myTransform.localPosition.x, 
				                                myTransform.localPosition.y, 
				                                myTransform.localPosition.z + lineLength);
			
				LineRenderer lineRenderer = GetComponent<LineRenderer>();
				lineRenderer.SetPosition(0, myTransform.localPosition);
				lineRenderer.SetPosition(1, posToGoTo);
			
				amtToGrow = growSpeed * Time.deltaTime;
			
				// Example: growSpeed 1 at 60 fps adds about 0.017 per frame, so the beam reaches 1
				// unit in about a second.
				lineLength+= amtToGrow ;
				
				
				particleObject.active = false;
				}
			else if(isColliding)
				{
				// Pins the beam end to the target; its length is the world distance to the effect
				// placed on the hit times beamLengthAdjustment.
				lineLength = 
						Vector3.Distance(myTransform.position, particleObject.transform.position) * beamLengthAdjustment;
				
				Vector3 posToGoTo = new Vector3(myTransform.localPosition.x, 
				                                myTransform.localPosition.y, 
				                                myTransform.localPosition.z + lineLength);
			
				LineRenderer lineRenderer = GetComponent<LineRenderer>();
				lineRenderer.SetPosition(0, myTransform.localPosition);
				lineRenderer.SetPosition(1, posToGoTo);
				}
			
			
			}
		
		if(isShowingLaser == false)
			{audio.Stop();}
		}
	
	
	}
