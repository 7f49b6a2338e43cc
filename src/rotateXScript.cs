using UnityEngine;

public class rotateXScript : MonoBehaviour {

	Transform myTransform;
	
	public float minSpeed = 1.0f;
	public float maxSpeed = 10.0f;
	
	float amtToMove;
	
	float Speed = 4.0f;
	
	void Awake () {
		myTransform = transform;
		Speed = Random.Range(minSpeed, maxSpeed);
		// The speed is picked once, between minSpeed and maxSpeed.
		amtToMove = Speed * Time.deltaTime;	
	}
	
	void FixedUpdate () {
		if (gameObject.active){
			amtToMove = Speed * Time.deltaTime;
			myTransform.Rotate(Vector3.right * amtToMove);	//rotates item
		}
	}
}
