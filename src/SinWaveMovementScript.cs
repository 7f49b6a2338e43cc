/*
 * Moves the object down at speed units per second. Each frame it also shifts sideways by
 * sin(Time.time × SinWaveSpeed) × sinMovementLength / 10 units.
 */
using UnityEngine;

public class SinWaveMovementScript : MonoBehaviour {
	
	Transform transform;
	float amtToMove;
	public float speed = 10f;
	public float SinWaveSpeed = 10f;
	public float sinMovementLength = 10f;
	
	void Awake () 
	{
		transform = base.transform;
		amtToMove = speed * Time.deltaTime; 
	}
	
	void Update () 
	{
		if(gameObject.active)
		{
			amtToMove = speed * Time.deltaTime;
			transform.Translate(Vector3.down*amtToMove);
			transform.Translate(Vector3.right * Mathf.Sin(Time.time * SinWaveSpeed) *(sinMovementLength/10));
		}
	}
}
