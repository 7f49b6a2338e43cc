/*
 * Controls a boss that starts hidden and inactive until Activate is called, and becomes damageable
 * once enough mini bosses report their destruction. Each frame its health bar copies the damage
 * script's health. destructor marks it dead, spawns three explosions around it and adds 5000 to
 * the shared score. Update then starts one delayed load of the next scene in build order.
 */
using UnityEngine;
using System.Collections;

public class BossClassBaseScript : MonoBehaviour {
	private Transform myTransform;
	public takesDamageScript damageScript;
	public float damageTakenPerHit = 0.1f;
	public UIProgressBar bossHealthBar;
	bool bossAlive = true;
	
	public GameObject explosion;
	float miniBossesDestroyed;
	/// <summary>
	/// With the default of 2, the second miniBossDestroyed call grants vulnerability; Activate sets
	/// it directly only when this is below 1.
	/// </summary>
	float miniBosses = 2f;
	float gameTimer;
	float countDownToLoadNextLevel = 3f;
	/// <summary>
	/// Stops Update from starting the load coroutine again on every frame after death.
	/// </summary>
	bool nextLevelLoading;
	
	Vector3 explosionPosition1 = new Vector3(0f, 0f, 0f);
	Vector3 explosionPosition2 = new Vector3(0f, 0f, 0f);
	Vector3 explosionPosition3 = new Vector3(0f, 0f, 0f);
	
	void Awake () 
		{
		nextLevelLoading = false;
		
		myTransform = transform;
		
		bossHealthBar.Value = damageScript.health;
		
		bossHealthBar.renderer.enabled = false;
		bossAlive = true;
		
		miniBossesDestroyed = 0;
		
		gameObject.active = false;
		}	
	
	void Update () 
		{
		bossHealthBar.Value = damageScript.health;
		
		if(bossAlive == false && nextLevelLoading == false)
			{
			nextLevelLoading = true;
			StartCoroutine("LoadNextLevel");
			}
		}
	
	public void Activate()
		{
		gameObject.active = true;
		bossHealthBar.renderer.enabled = true;
		
		if(miniBosses < 1)
			{damageScript.vulnerable = true;}
		}
	
	public void miniBossDestroyed()
		{
		miniBossesDestroyed++;
		
		if(miniBossesDestroyed >= miniBosses)
			{damageScript.vulnerable = true;}
		}
	
	public void destructor()
		{
		bossAlive = false;
		Debug.Log(scoreScript.Score);
				
		explosionPosition1.y = myTransform.position.y;
		explosionPosition1.x = myTransform.position.x -2.7f;
		Instantiate(explosion, explosionPosition1, Quaternion.identity);	
		
		explosionPosition2.x = myTransform.position.x;
		explosionPosition2.y = myTransform.position.y -1f;
		Instantiate(explosion, explosionPosition2, Quaternion.identity);
		
		explosionPosition3.x = myTransform.position.x +2.7f;
		explosionPosition3.y = myTransform.position.y;
		Instantiate(explosion, explosionPosition3, Quaternion.identity);
		
		scoreScript.Score += 5000;
		}
	
	IEnumerator LoadNextLevel()
		{
		// After the 3 second default wait, loads the scene whose index is the current one plus
		// one.
		yield return new WaitForSeconds(countDownToLoadNextLevel);
		Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
