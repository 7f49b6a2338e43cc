using UnityEngine;

/// <summary>
/// Its per-frame Update has an empty body, so it does nothing.
/// </summary>
public class faceTargetScript : MonoBehaviour {
	
	void Update () 
	{
	}
}
