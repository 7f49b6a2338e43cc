/*
 * Pools up to 12 copies of Enemy off-screen. After a start delay, it activates them one at a time
 * at the spawner's own x and y, then turns itself off.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour {

	public loadScreenScript loadingScript;
	
	public EnemyClassBaseScript enemyScript;

	new Transform transform;
	
	float gameTimer;
	float respawnTimer;
	
	Vector3 enemyShipPoolPosition = new Vector3(-30f, 30f, 0f);
	Vector3 enemySpawnPos = new Vector3(0f,0f,0f);
	
	public float spawnStartTime;
	public float respawnTime;
	
	int enemiesSpawned;
	public int enemiesToSpawn;
	
	public GameObject Enemy;
	
	GameObject[] EnemyArray = new GameObject[12];
		
	
	// Use this for initialization
	void Awake () {
		
		transform = base.transform;
		
		// The spawn point is captured once with z set to 0, so moving the spawner later does not
		// change it.
		enemySpawnPos 
			= new Vector3 (transform.transform.position.x ,transform.transform.position.y, 0);
		gameTimer = 0f;
		respawnTimer = 0f;
		
		// The array holds 12, so at most 12 enemies are sent.
		for(int i = 0; i < enemiesToSpawn && i < EnemyArray.Length; i++)
		{
			EnemyArray[i] = (GameObject)(GameObject.Instantiate(Enemy, enemyShipPoolPosition, Quaternion.identity));
		}		
	}
	
	void Update () {
		
		if(loadingScript.levelActive)
		{
			gameTimer += Time.deltaTime;
			respawnTimer += Time.deltaTime;
			if(gameTimer > spawnStartTime && respawnTimer > respawnTime && enemiesSpawned < enemiesToSpawn)
			{
				spawnEnemy();	
			}
		}
	}

	void spawnEnemy()
	{

		// Each spawn restarts the respawnTime wait.
		respawnTimer = 0f;
		
		EnemyArray[enemiesSpawned].transform.position = enemySpawnPos;
		EnemyArray[enemiesSpawned].gameObject.active = true;
		
		enemiesSpawned++;
	
		if(enemiesSpawned >= enemiesToSpawn || enemiesSpawned >= EnemyArray.Length)
		{
			gameObject.active = false;
		}
	}
}
