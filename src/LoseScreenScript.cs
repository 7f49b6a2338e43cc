/*
 * Returns to scene index 0 as soon as any key is pressed.
 */
using UnityEngine;

public class LoseScreenScript : MonoBehaviour {

	void Update () {
		if(Input.anyKeyDown)	{
			Application.LoadLevel(0);
		}
	}
}
