/*
 * Tracks health for a tagged object, subtracting damageToTake when a trigger from a listed tag
 * hits it or when the takeDamage coroutine runs, and calls the owner's destructor once health
 * drops below zero. Non-player objects start invulnerable and only become vulnerable once an enemy
 * or mini boss touches a screenBoundary trigger. Values reset on Awake and again every time the
 * object is enabled.
 */
using UnityEngine;
using System.Collections;

public class takesDamageScript : MonoBehaviour {
	public chanceToDropItemWhenDestroyedScript lootDropScript;
	
	//bools
	private bool takingDamage;
	public bool isDestroyed;
	public bool vulnerable;
	
	//strings
	public string takesDamageFrom1 =  "NULL";
	public string takesDamageFrom2 =  "NULL";
	public string takesDamageFrom3 =  "NULL";
	public string takesDamageFrom4 =  "NULL";
									
	//floats
	public float maxHealth = 1.0f;
	public float health = 1.0f;
	public float damageToTake = 1.1f;

	void Awake () {
		resetValues();
	}
	
	/// <summary>
	/// Resetting here as well means an object that is deactivated and later enabled again comes
	/// back with full health and its flags cleared.
	/// </summary>
	void OnEnable () {
		resetValues();
	}
	
	public void resetValues() {
		takingDamage = false;
		isDestroyed = false;
		
		if (gameObject.tag != "Player"){
			vulnerable = false;
		}
		else if (gameObject.tag == "Player"){
			vulnerable = true;
		}
		
		health = maxHealth;
	}
	
	void Update () {
		// The check is strictly below zero: with the default 1.0 health and 1.1 damage, one hit
		// leaves -0.1 and triggers destruction.
		if (health < 0){
			callDestructor();
		}
	}
	
	public IEnumerator takeDamage () {
		// takingDamage blocks further hits through this coroutine for 0.1 seconds after one lands.
		if (vulnerable && !takingDamage){
			health = health - damageToTake;
			takingDamage = true;
			
			yield return new WaitForSeconds(0.1f);
			takingDamage = false;
		}
	}
	
	public void callDestructor () {
		// isDestroyed stops the loot drop from rolling again, since Update keeps calling this
		// method while health stays negative.
		if (GetComponent<chanceToDropItemWhenDestroyedScript>() && !isDestroyed){
			Debug.Log ("calculating item drop");
			lootDropScript.calculateAndDropItem();
		}
		if (gameObject.tag == "enemy"){
			GetComponent<EnemyClassBaseScript>();
			SendMessage("destructor");
			isDestroyed = true;
		}
		
		else if (gameObject.tag == "Player"){
			GetComponent<PlayerScript>();
			SendMessage("destructor");
			isDestroyed = true;
		}
		
		else if (gameObject.tag == "boss" && !isDestroyed){
			Debug.Log ("sending message to boss");
			GetComponent<BossClassBaseScript>();
			SendMessage("destructor");
			isDestroyed = true;
		}
		
		else if (gameObject.tag == "miniBoss" && !isDestroyed){
			GetComponent<miniBossClassBaseScript>();
			SendMessage("destructor");
			isDestroyed = true;
		}
	}
	
	void OnTriggerEnter(Collider otherObject) {
		
		if (gameObject.tag == "enemy" || gameObject.tag == "miniBoss"){
			if (otherObject.tag == "screenBoundary"){
				vulnerable = true;
			}
		}
		
		//only perform actions if "vulnerable"
		if (vulnerable){
			if (gameObject.tag == "enemy" && otherObject.tag == "playerSuperWeapon"){	//all enemies/bosses are killed instantly and directly when player uses a super weapon
				callDestructor();
			}
			
			//if it's hit by the correct object, take damage from it
			else if (otherObject.tag != "NULL" && otherObject.tag != string.Empty &&
					(otherObject.tag == takesDamageFrom1 || otherObject.tag == takesDamageFrom2 ||
					otherObject.tag == takesDamageFrom3 || otherObject.tag == takesDamageFrom4)){
						health = health - damageToTake;		//take damage
			}
		}
	}
}
