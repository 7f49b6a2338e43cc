using UnityEngine;

public class positionOnMousePos : MonoBehaviour {
	Transform myTransform;
	
	void Awake () {
		myTransform = transform;		//set myTransform to the transform component of the gameObject 
		// The cursor is hidden because this object takes its place.
		Screen.showCursor = false;		//hides cursor
	}

	void Update () {
		Vector3 mousePos;
		
		// convert screen pixel coords to world coords
		mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		// set the players position to the coords of mousePos
		myTransform.position = mousePos;
		
		// set the z axis value to 0, so that the player is always on same layer.
		Vector3 pos = new Vector3(myTransform.position.x, myTransform.position.y, 0);
		// With the mouse's z of 0, ScreenToWorldPoint returns a point at the camera's depth, so z
		// is reset to 0.
		myTransform.position = pos;
	}
}
