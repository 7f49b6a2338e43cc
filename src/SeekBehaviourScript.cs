using UnityEngine;

/// <summary>
/// Turns toward the nearest object tagged targetTag within searchRadius and moves along its local
/// down axis.
/// </summary>
public class SeekBehaviourScript : MonoBehaviour {
	
	Transform transform;
	public string targetTag = "Player";
	public float searchRadius = 25f;
	public float Speed = 2f;
	public float rotationSpeed = 1f;
	float amountToMove ;	
	float amountToRotate;
	bool targetFound; 
	
	Vector3 noTarget = new Vector3(0,0,0);
	Vector3 targetVector = new Vector3(0,0,0);
	
	void Awake () 
	{
		transform = base.transform;
		amountToMove = Speed * Time.deltaTime;
		targetFound = false;
	}

	void FixedUpdate()
	{
		if(gameObject.active)
		{
			FindNearestTarget();
					
			if (targetFound) 
			{
				// Moves along local -up after rotating toward the target.
				transform.Translate(-Vector3.up * amountToMove);
			}
			
			if(targetFound == false)
			{
				FindNearestTarget();	
			}
		}
	}
	
	public void FindNearestTarget() 
	{
		// Distance starts at searchRadius, so only targets strictly inside it are chosen. Without
		// one, it keeps turning toward the last target vector, which starts at the origin.
		float closestDistanceSqr = searchRadius;
				
		Vector3 bulletTarget = noTarget;
		Collider[] objectList = Physics.OverlapSphere(transform.position, searchRadius);
		
		foreach(Collider possibleTarget in objectList) 
		{
			if(possibleTarget && possibleTarget.tag == targetTag) 
			{
				float distancesqr = (Vector3.Distance(transform.position, possibleTarget.transform.position));
				if(distancesqr < closestDistanceSqr) 

				{
					closestDistanceSqr = distancesqr;
					bulletTarget = possibleTarget.transform.position;
					targetVector = bulletTarget;
					targetFound = true;
				}
			}
		}
		
		setRotationToTarget();
	}

	void setRotationToTarget()
	{	
		Quaternion toRotation = Quaternion.LookRotation(targetVector - transform.position, Vector3.forward);
		transform.localRotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * rotationSpeed);
		// This sets targetFound true unconditionally, so after the first search the ship always
		// moves.
		targetFound = true;	
  
	}
	
	
}
