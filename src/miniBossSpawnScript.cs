/*
 * Counts elapsed time and, after spawnTime seconds, activates both mini bosses once.
 */
using UnityEngine;

public class miniBossSpawnScript : MonoBehaviour {
	public miniBossClassBaseScript miniBossScript;
	public miniBossClassBaseScript miniBossScript2;
	
	public float spawnTime;
	
	float gameTimer;
	
	bool bossSpawned;
	
	void Awake () {
		gameTimer = 0.0f;
		bossSpawned = false;
	}
	
	void Update () {
		gameTimer += Time.deltaTime;
		if (gameTimer > spawnTime && !bossSpawned){
			spawnBoss();	//spawn boss after given time
		}
	}
	
	void spawnBoss (){
		// Set first so that Update, which checks bossSpawned, never activates them again on later
		// frames.
		bossSpawned = true;
		miniBossScript.ActivateMiniBoss();
		miniBossScript2.ActivateMiniBoss();
	}
}
