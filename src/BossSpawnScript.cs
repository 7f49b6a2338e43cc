/*
 * Counts time only while the loading script reports the level active. Once spawnTime is passed, it
 * activates the boss and both mini bosses once, guarded by bossSpawned.
 */
using UnityEngine;

public class BossSpawnScript : MonoBehaviour 
	{
	public loadScreenScript loadingScript;
	public BossClassBaseScript bossScript;
	public miniBossClassBaseScript miniBossScript;
	public miniBossClassBaseScript miniBossScript2;

	public float spawnTime;	
	float gameTimer;
	bool bossSpawned;
	
	void Awake ()
		{
		gameTimer = 0;
		bossSpawned = false;
		}
	
	
	
	void Update () 
		{
		if(loadingScript.levelActive == true)
			{
			gameTimer+= Time.deltaTime;
			
			if(gameTimer> spawnTime && bossSpawned == false)
				{spawnBoss();}
			}
		}
	
	void spawnBoss()
		{
		bossSpawned = true;
		bossScript.Activate();
		miniBossScript.ActivateMiniBoss();
		miniBossScript2.ActivateMiniBoss();
		}
	}
