using UnityEngine;

public class OrbitMovementScript : MonoBehaviour {

	public GameObject objectToOrbit;
	Transform myTransform; //asteroid transform
	public float MoveSpeed; //movement speed of the asteroids rotation about the object it's to orbit
	public float orbitSize = 1; //the amount of space the asteroid orbits. Large values (over 3 units) will look bad in this game

	void Awake()
	{
		myTransform = transform; //the scripts... 'gameobject' is the asteroid game object specifically
		// Halved once here, so the inspector value is treated as the full orbit width and height;
		// 1 becomes 0.5.
		orbitSize = orbitSize / 2; //finding the amount to translate, based on the width and height of the orbit in units
	}

	void FixedUpdate()
	{
		if(objectToOrbit.active)
		{
			//orbit about the 'asteroid controller' object and the attached player object
			myTransform.Translate(Vector3.right * Mathf.Sin(Time.time * MoveSpeed) * orbitSize * Time.deltaTime);
			// Right follows sin and down follows cos of the same phase, so the per-step moves
			// trace a closed loop.
			myTransform.Translate(Vector3.down * Mathf.Cos(Time.time * MoveSpeed) * orbitSize * Time.deltaTime);
		}
	}
		
}
