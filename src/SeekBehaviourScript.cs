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
				amountToMove = Speed * Time.deltaTime;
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
		// Distance starts at searchRadius, so only targets strictly inside it are chosen. Until one
		// is found it does not turn; after that it turns toward the last target found.
		float closestDistance = searchRadius;
				
		Vector3 bulletTarget = noTarget;
		Collider[] objectList = Physics.OverlapSphere(transform.position, searchRadius);
		
		foreach(Collider possibleTarget in objectList) 
		{
			if(possibleTarget && possibleTarget.tag == targetTag) 
			{
				float distance = Vector3.Distance(transform.position, possibleTarget.transform.position);
				if(distance < closestDistance) 

				{
					closestDistance = distance;
					bulletTarget = possibleTarget.transform.position;
					targetVector = bulletTarget;
					targetFound = true;
				}
			}
		}
		
		if (targetFound)
		{
			setRotationToTarget();
		}
	}

	void setRotationToTarget()
	{	
		Quaternion toRotation = Quaternion.LookRotation(targetVector - transform.position, Vector3.forward);
		transform.localRotation = Quaternion.Slerp(transform.rotation, toRotation, Time.deltaTime * rotationSpeed);
		// Only called once a target is found, so targetFound stays true.
		targetFound = true;	
  
	}
	
	
}
