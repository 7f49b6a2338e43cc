/*
 * Makes a projectile that starts hidden and inactive. FindNearestEnemyInSphere aims it at the
 * nearest object tagged enemy and launches it. It flies forward at 60 units per second. After a
 * hit, it retargets while it has fewer than three kills, and touching a Boundary deactivates it.
 */
using UnityEngine;

public class homingProjectileScript : MonoBehaviour {
	
	Transform transform;
	public string targetTag = "enemy";
	float Speed = 60f;
	float amountToMove ;	
	float enemiesKilled;
	float enemiesToKill = 3f;
	
	Vector3 noTarget = new Vector3(0,0,0);
	
	void Awake () 
	{
		transform = base.transform;
		amountToMove = Speed * Time.deltaTime;
		enemiesKilled = 0f;
		deactivateProjectile();
	}
	
	void Update ()
	{
		if(gameObject.active == true)
		{
			amountToMove = Speed * Time.deltaTime;
			// move homing missles.
			transform.Translate(Vector3.forward * amountToMove);
		}	
	}	
	
	public Vector3 FindNearestEnemyInSphere (float radius) 
	{
		// The search starts at 45, so only enemies strictly closer than 45 can be chosen. With
		// none found, the target stays at the world origin and LookAt faces that point.
		float closestDistance = 45f;
		
		Vector3 bulletTarget = noTarget;
		Collider[] objectList = Physics.OverlapSphere(transform.position, 45f);
		
		foreach(Collider possibleTarget in objectList) 
		{
			if(possibleTarget && possibleTarget.tag == targetTag) 
			{
				float distance = Vector3.Distance(transform.position, possibleTarget.transform.position);
				if(distance < closestDistance) 
				{
					closestDistance = distance;
					bulletTarget = possibleTarget.transform.position;
				}
			}
		}
		transform.LookAt(bulletTarget);
		gameObject.active = true;
		renderer.enabled = true;
		return bulletTarget;
	}
	
	void FindNextTargetInSphere(float radius)
	{
		// Picks the farthest enemy between 4 and 45 units away. For example, with enemies at 10
		// and 30, it turns toward the one at 30.
		float farthestDistance = 4f;
		float maxRange = 45f;
		
		Vector3 bulletTarget = noTarget;
		Collider[] objectList = Physics.OverlapSphere(transform.position, maxRange);
		
		foreach(Collider possibleTarget in objectList) 
		{
			if(possibleTarget && possibleTarget.tag == targetTag) 
			{
				float distance = Vector3.Distance(transform.position, possibleTarget.transform.position);
				if(distance < maxRange && distance > farthestDistance) 
				{
					farthestDistance = distance;
					bulletTarget = possibleTarget.transform.position;
				}
			}
		}
		transform.LookAt(bulletTarget);
		gameObject.active = true;
		renderer.enabled = true;
	}		
	
	void deactivateProjectile()
	{
		enemiesKilled = 0f;
		renderer.enabled = false;
		gameObject.active = false;
	}

	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.tag == "Boundary")
		{
			deactivateProjectile();
		}
		
		if (otherObject.tag == "enemy")
		{
			enemiesKilled += 1f;
			// Kills 1 and 2 retarget, kill 3 does neither, and a fourth hit (4 > 3) resets the
			// count to 0.
			if(enemiesKilled < enemiesToKill)
			{
				FindNextTargetInSphere(45f);
			}
			if(enemiesKilled > enemiesToKill)
			{
				enemiesKilled = 0;
			}
		}
	}
}
