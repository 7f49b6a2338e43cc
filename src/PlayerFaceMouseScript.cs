using UnityEngine;

/// <summary>
/// Turns the player toward mouseObject each frame; Slerp clamps its factor at 1, and deltaTime*1000
/// is about 16.7 at 60 fps, so the turn completes in one frame.
/// </summary>
public class PlayerFaceMouseScript : MonoBehaviour {

	private Transform myTransform; //the player cached transform
	public GameObject mouseObject; //the mouse object
	private Transform mouseObjectTransform; //the mouse cached transform




	// Use this for initialization
	void Awake () {




		myTransform = transform;
		// mouseObject must be assigned in the inspector before Awake runs.
		mouseObjectTransform = mouseObject.transform;


	
	}
	
	// Update is called once per frame
	void Update ()
	{

			//create new quaternion for rotation, based on the difference between the 'mouseObject' transform and the players transform
			Quaternion rotateAngle = Quaternion.LookRotation( mouseObjectTransform.position - myTransform.position, Vector3.forward);
			//use quarternion of the noted local rotation and local rotation lerp to direction until its facing the mouse by an amount multiplied over the time
			myTransform.localRotation = Quaternion.Slerp(myTransform.rotation, rotateAngle, Time.deltaTime * 1000);
			//lock X and Y axis rotation to enable proper usage of 'top-down' game effect
			myTransform.Rotate(0,0,myTransform.rotation.z);

	}
}
