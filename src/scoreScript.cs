/*
 * Holds score, lives, combo counters and invulnerability as static values shared across scenes;
 * its object persists between loads, and each frame lives is capped at 7.
 */
using UnityEngine;

public class scoreScript : MonoBehaviour {
	public static float Score;
	
	public static int lives = 7;
	
	public static int highestCombo;
	public static int quadCombo;
	public static int octoCombo;
	public static int LUCKY13;
	public static int UNSTOPPABLE;
	public static int ACEPILOT;
	public static int EarthSavior;
	
	//invulnerablility
	public static bool invulnerable;
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		if (lives > 7){
			lives = 7;
		}
	}
}
