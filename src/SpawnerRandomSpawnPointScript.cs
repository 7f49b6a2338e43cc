/*
 * Pools up to 30 copies of Enemy at an off-screen point. While the level is active, it activates
 * them one by one at random points inside the min/max ranges, then turns itself off.
 */
using UnityEngine;

public class SpawnerRandomSpawnPointScript : MonoBehaviour {
	
	
	float gameTimer;
	float respawnTimer;
	
	Vector3 enemyShipPoolPosition = new Vector3(-30f, 30f, 0f);
	Vector3 enemySpawnPos = new Vector3(0f,0f,0f);
	
	public loadScreenScript loadingScript;
	public EnemyClassBaseScript enemyScript;
	public float spawnStartTime;
	public float respawnTime;
	
	public float minimumSpawnValueX;
	public float maximumSpawnValueX;
	public float minimumSpawnValueY;
	public float maximumSpawnValueY;
	public float minimumSpawnValueZ;
	public float maximumSpawnValueZ;
	
	
	float spawnValueX;
	float spawnValueY;
	float spawnValueZ;
	int enemiesSpawned;
	public int enemiesToSpawn;
	
	public GameObject Enemy;
	
	GameObject[] EnemyArray = new GameObject[30];
		
	
	// Use this for initialization
	void Awake () {
		
		gameTimer = 0f;
		respawnTimer = 0f;
		
		// The pool is capped at 30, so at most 30 enemies are sent.
		for(int i = 0; i < enemiesToSpawn && i < EnemyArray.Length; i++)
		{
			EnemyArray[i] = (GameObject)(GameObject.Instantiate(Enemy, enemyShipPoolPosition, Quaternion.identity));
		}		
	}
	
	void Update () 
	{	
		if(loadingScript.levelActive)
		{
			gameTimer += Time.deltaTime;
			respawnTimer += Time.deltaTime;
			// respawnTimer runs from the start, so the first spawn can come as soon as
			// spawnStartTime passes. For example, with a start time of 2 and a respawn time of 1,
			// enemies appear just after 2 s, then about every 1 s.
			if(gameTimer > spawnStartTime && respawnTimer > respawnTime && enemiesSpawned < enemiesToSpawn)
			{
				spawnEnemy();	
			}
		}
	}

	void spawnEnemy()
	{
		// determines the position on screen on which the enemy will spawn
		spawnValueX = Random.Range(minimumSpawnValueX, maximumSpawnValueX);
		spawnValueY = Random.Range(minimumSpawnValueY, maximumSpawnValueY);
		spawnValueZ = Random.Range(minimumSpawnValueZ, maximumSpawnValueZ);
		enemySpawnPos = new Vector3 (spawnValueX, spawnValueY, spawnValueZ);
				
		// Restarting the gap here spaces each spawn at least respawnTime apart.
		respawnTimer = 0f;
		
		// enemiesSpawned is below both the quota and 30 here, so this slot was filled in Awake.
		EnemyArray[enemiesSpawned].transform.position = enemySpawnPos;
		EnemyArray[enemiesSpawned].gameObject.active = true;
		
		enemiesSpawned++;
	
		// The spawner deactivates itself once its quota or its pool is used.
		if(enemiesSpawned >= enemiesToSpawn || enemiesSpawned >= EnemyArray.Length)
		{
			gameObject.active = false;
		}
	}
}
