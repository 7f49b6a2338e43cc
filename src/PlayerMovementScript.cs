/*
 * Moves this object each physics step from raw horizontal and vertical input, but only while the
 * loading script reports the level active and the player script reports playing, then pulls the
 * position back inside a fixed rectangle.
 */
using UnityEngine;

public class PlayerMovementScript : MonoBehaviour {

	public loadScreenScript loadingScript;
	public PlayerScript playerScript;
	
	private float amtToMove;
	private float amtToMoveY;
	private Transform myTransform;
	/// <summary>
	/// Units per second; inside FixedUpdate Time.deltaTime is the fixed step, so at 0.02 s full
	/// input moves 0.12 units per axis.
	/// </summary>
	private float playerSpeed = 6;
	private float minXmovementValue = -6.55f;
	private float maxXmovementValue = 6.55f;
	private float minYmovementValue = -1f;
	private float maxYmovementValue = 4.5f;

	void Awake()
	{
		// Cached once so every step reuses the same transform reference.
		myTransform = transform;
	}

	void FixedUpdate () {
		if(loadingScript.levelActive && playerScript.isPlaying)
		{
			amtToMove = Input.GetAxisRaw("Horizontal") * playerSpeed * Time.deltaTime;
			myTransform.Translate(Vector3.right * amtToMove);
			
			amtToMoveY = Input.GetAxisRaw("Vertical") * playerSpeed * Time.deltaTime;
			myTransform.Translate(Vector3.up * amtToMoveY);

			// Each out-of-range coordinate is snapped slightly inside its limit, for example y 4.6
			// becomes 4.4 rather than 4.5.
			if(myTransform.position.y > maxYmovementValue)
			{
				myTransform.position = new Vector3(myTransform.position.x, 4.4f,myTransform.position.z);
			}

			if(myTransform.position.y < minYmovementValue)
			{
				myTransform.position = new Vector3(myTransform.position.x, -0.9f,myTransform.position.z);
			}
			if(myTransform.position.x < minXmovementValue)
			{
				myTransform.position = new Vector3(-6.53f, myTransform.position.y,myTransform.position.z);
			}

			if(myTransform.position.x > maxXmovementValue)
			{
				myTransform.position = new Vector3(6.53f, myTransform.position.y, myTransform.position.z);
			}



		}//END IF (loadingScript.levelActive && playerScript.isPlaying)

	}//END FIXEDUPDATE


}//END CLASS
