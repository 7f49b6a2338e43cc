using UnityEngine;

/// <summary>
/// Moves down at Speed units per second and pins z to 0.
/// </summary>
public class StraightTrajectoryScript : MonoBehaviour {
	
	Transform transform;
	public float Speed = 4f;
	float amtToMove;
	
	void Awake () 
	{
		transform = base.transform;
		
		amtToMove = Speed * Time.deltaTime; 
	}
	
	void FixedUpdate () 
	{
		if(gameObject.active)
		{
			amtToMove = Speed * Time.deltaTime;
			// Move the ship in a straight line.
			transform.Translate(Vector3.down * amtToMove);
			// Pinning z keeps the ship on the gameplay plane after Translate.
			transform.position = new Vector3 (transform.position.x, transform.position.y, 0);
		}
	}
}
