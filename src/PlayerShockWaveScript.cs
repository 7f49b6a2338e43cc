/*
 * Makes a shock-wave object that starts inactive. Once something activates it, it grows for
 * growTime, then returns to its first scale and turns itself off.
 */
using UnityEngine;

public class PlayerShockWaveScript : MonoBehaviour {

	public GameObject shockWaveParticleEffect;
	float gameTimer;
	public float growSpeed = 2.0f;
	public float growTime = 1.2f;
	Vector3 originalScale;
	
	void Awake()
	{		
		originalScale = gameObject.transform.localScale;
		gameObject.active = false;
	}
	
	void FixedUpdate()
	{
		if(gameObject.active)
		{
			gameTimer+= Time.deltaTime;
			if(gameTimer < growTime)
			{
				// With the defaults, each axis grows by 1.2 s × 2 / 10 = 0.24 units before the
				// reset.
				gameObject.transform.localScale += Vector3.one * Time.deltaTime * growSpeed/10f;
			}
			else if (gameTimer >= growTime) 
			{	
				gameObject.transform.localScale = originalScale;
				gameTimer = 0f;
				gameObject.active = false;
			}
				
		}
		
	}
	
}
