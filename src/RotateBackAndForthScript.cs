/*
 * Spins the object about its local y axis at a random rate between minSpeed and maxSpeed degrees
 * per second. It reverses direction each time a random interval passes. That interval is chosen
 * once in Awake.
 */
using UnityEngine;

public class RotateBackAndForthScript : MonoBehaviour 
{
	Transform transform;
	public float minTimeToChangeRotationDirection = 0.5f;
	public float maxTimeToChangeRotationDirection = 8f;
	public float minSpeed = 0.5f;
	public float maxSpeed = 12f;
	float timeToChangeRotationDirection;
	float Speed;
	
	float amtToMove;
	float gameTimer;

	
	void Awake () 
	{
		transform = base.transform;
		
		Speed = Random.Range(minSpeed, maxSpeed);
		timeToChangeRotationDirection = Random.Range(minTimeToChangeRotationDirection, maxTimeToChangeRotationDirection);
		amtToMove = Speed * Time.deltaTime;
		
	}
	
	void Update () 
	{
				gameTimer += Time.deltaTime;
		// The step follows this frame's time, so the spin speed does not depend on the frame rate.
		amtToMove = Speed * Time.deltaTime;

		transform.Rotate(0,amtToMove,0);
		
		if(gameTimer > timeToChangeRotationDirection)
		{
			// The sign flips, so the object swings back and forth with a constant period.
			Speed = Speed * -1f;
			gameTimer = 0f;
		}
	}
}
