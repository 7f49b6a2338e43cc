/*
 * A pooled enemy that starts inactive. When it touches a Boundary trigger or is destroyed, it is
 * parked at an off-screen pool position and deactivated. destructor first reports its type and
 * position to the combo manager for scoring, then spawns an explosion.
 */
using UnityEngine;

public class EnemyClassBaseScript : MonoBehaviour {
	private Transform myTransform;
	
	public takesDamageScript takeDamageScript;
	
	Vector3 enemyPoolPosition = new Vector3(-15f, 0f, 0f);
	
	public float enemyType;
	
	public GameObject explosionPrefab;
	
	public ComboManagerScript ComboScript;
	
	void Awake () 
		{
		myTransform = transform;
		gameObject.active = false;
		}	

	
	void Update () 
		{
	
		}
	
	void OnTriggerEnter (Collider otherObject) 
		{
		if(otherObject.tag == "Boundary")
			{
			myTransform.transform.position = enemyPoolPosition;
		
			gameObject.SetActiveRecursively(false);
			}
		}

	public void destructor()
		{
		//update combo chain//		
		ComboScript.updateComboChain(enemyType, myTransform.position);

		Instantiate(explosionPrefab, transform.position, Quaternion.identity);			
				
		myTransform.transform.position = enemyPoolPosition;		
					
		gameObject.active = false;
		}
	}
