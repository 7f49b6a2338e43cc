/*
 * Keeps progress that must last across scene loads in static fields: the player's money, the last
 * level completed and which special weapons are unlocked. Static getters and setters let any
 * script read or change this state without a reference to the object.
 */
using UnityEngine;

public class GameManagerScript : MonoBehaviour 
	{
	
	static bool multiMissileIsUnlocked;
	/// <summary>
	/// Shock wave, charged laser beam and shield start unlocked, while multi missile and energy
	/// disc stay locked until their unlock methods run.
	/// </summary>
	static bool shockWaveIsUnlocked = true;
	static bool chargedLaserBeamIsUnlocked = true;
	static bool ShieldIsUnlocked = true;
	static bool energyDiscIsUnlocked;
	
	/// <summary>
	/// deductPlayerMoney subtracts with no lower bound, so this can go below zero.
	/// </summary>
	static float playersMoney = 900.0f;
	
	static int lastLevelCompleted = 1;
	
	void Awake ()
		{
		// Keeps this object itself alive across scene loads; the static fields last anyway.
		DontDestroyOnLoad(gameObject);
		Debug.Log("players money = " + playersMoney);
		}
	
	public static int getLastLevelCompleted()
		{
		return lastLevelCompleted;
		}
	
	public static void changeLastLevelCompleted(int levelCompleted)
		{
		lastLevelCompleted = levelCompleted;
		}
	
	//used for postgame screens
	public static float getPlayersMoney()
		{
		return playersMoney;
		}
	
	public static void deductPlayerMoney(float moneyToDeduct)
		{
		playersMoney -= moneyToDeduct;
		
		Debug.Log("players money = " + playersMoney);
		}
	
	public static void addToPlayersMoney(float moneyToAdd)
		{
		playersMoney += moneyToAdd;
		Debug.Log("players money = " + playersMoney);
		}
	
	//activated by multi missile pickup
	public static void unlockMultiMissile()
		{multiMissileIsUnlocked = true;}
	
	//activated by shield pickup
	public static void unlockShield()
		{ShieldIsUnlocked = true;}
	
	//activated by energy disc pickup
	public static void unlockEnergyDisc()
		{energyDiscIsUnlocked = true;}
	
	//these three are boolean values are used during game play
	public static void unlockShockWave()
		{shockWaveIsUnlocked = true;}
	
	public static void unlockChargedLaserBeam()
		{chargedLaserBeamIsUnlocked = true;}
	
	public static bool isMultiMissileUnlocked()
		{return multiMissileIsUnlocked;}
	
	public static bool isShieldUnlocked()
		{return ShieldIsUnlocked;}
	
	public static bool isEnergyDiscUnlocked()
		{return energyDiscIsUnlocked;}
		
	public static bool isChargedLaserUnlocked()
		{return chargedLaserBeamIsUnlocked;}
	
	public static bool isShockWaveUnlocked()
		{return shockWaveIsUnlocked;}
	}
