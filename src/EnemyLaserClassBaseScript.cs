/*
 * A pooled enemy projectile that moves to an off-screen pool position and deactivates when it
 * touches a player shield, the player or a boundary.
 */
using UnityEngine;

public class EnemyLaserClassBaseScript : MonoBehaviour {
	
	Transform myTransform;
	Vector3 projectilePoolPosition = new Vector3(-12f, 0f, 0f);
	
	void Awake () 
		{
		myTransform = transform;
		}	
	
	void OnTriggerEnter (Collider otherObject) 
		{
		if(otherObject.tag == "playerShield" || otherObject.tag == "Player" || otherObject.tag == "Boundary")
			{
			myTransform.position = projectilePoolPosition;
			gameObject.active = false;
			}
		}
	}
