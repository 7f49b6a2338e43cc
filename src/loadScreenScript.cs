/*
 * Counts up frame time and, once loadTime seconds have passed, sets levelActive and deactivates
 * its own object and children.
 */
using UnityEngine;

public class loadScreenScript : MonoBehaviour {
	Transform myTransform;
	
	public float loadTime = 15.0f;
	
	public bool levelActive;
	
	float gameTimer;
	
	void Awake(){
		levelActive = false;
	}

	void Update () {
		gameTimer += Time.deltaTime;
		
		if (gameTimer > loadTime)
		{
			levelActive = true;
			gameObject.SetActiveRecursively(false);
		}
	}
}
