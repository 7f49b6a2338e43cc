/*
 * Pools coins and one pickup per unlocked ammo type at an off-screen point. When told to drop, it
 * moves some of them to this object's position and activates them. The same pooled objects are
 * reused on every drop.
 */
using UnityEngine;

public class chanceToDropItemWhenDestroyedScript : MonoBehaviour {
		
	new Transform transform;

	public GameObject spaceGold;
	public GameObject multiMissileAmmo;
	public GameObject energyDiscAmmo;
	public GameObject shockWaveAmmo;
		
	public bool dropsCoin;
	public bool dropsAmmo;
	
	public int minimumCoinsToDrop = 1;
	public int maximumCoinsToDrop = 10;
	
	public int ammoDropMinChance = 0;
	public int ammoDropMaxChance = 3;
	int ammoDropRoll;
	int ammoTypeDeterminationRoll;
	
	GameObject[] SpaceGoldArray = new GameObject[51];
	GameObject[] AmmoDropArray = new GameObject[3];
	
	Vector3 offScreenGoldAndAmmoReserve = new Vector3(-35f,0f,0f);
	
	int coinsToDrop;
	
	void Awake()
	{
		transform = base.transform;	
		
		// With dropsAmmo the pool fills slots 0 to 50, because the fallbacks below use up to 49.
		// Otherwise it fills slots 0 to maximumCoinsToDrop, 11 coins by default. If that maximum
		// is 51 or more, no coins are pooled.
		int coinsToPool = dropsAmmo ? SpaceGoldArray.Length - 1 : maximumCoinsToDrop;
		for(int i = 0; i <= coinsToPool && coinsToPool < SpaceGoldArray.Length; i++)
		{
			SpaceGoldArray[i] = (GameObject)(GameObject.Instantiate(spaceGold, offScreenGoldAndAmmoReserve, Quaternion.identity));
		}	
		
		// Slot 0 holds the missile ammo, slot 1 the disc and slot 2 the shock wave.
		if(GameManagerScript.isMultiMissileUnlocked() == true)
		{
			AmmoDropArray[0] = (GameObject)(GameObject.Instantiate(multiMissileAmmo, offScreenGoldAndAmmoReserve, Quaternion.identity));
		}
		
		if(GameManagerScript.isEnergyDiscUnlocked() == true)
		{
			AmmoDropArray[1] = (GameObject)(GameObject.Instantiate(energyDiscAmmo, offScreenGoldAndAmmoReserve, Quaternion.identity));
		}
		
		if(GameManagerScript.isShockWaveUnlocked() == true)
		{
			AmmoDropArray[2] = (GameObject)(GameObject.Instantiate(shockWaveAmmo, offScreenGoldAndAmmoReserve, Quaternion.identity));
		}
	}
	
	public void calculateAndDropItem()
	{
		if(dropsCoin)
		{
			calculateAndDropCoin();
		}
		
		if(dropsAmmo)
		{
			calculateAndDropAmmo();
		}
	}
	
	void calculateAndDropCoin()
	{
		
		// The integer Random.Range excludes its maximum, so the defaults roll 1 to 9.
		coinsToDrop = Random.Range(minimumCoinsToDrop, maximumCoinsToDrop);
		Debug.Log("coins dropping = : " + coinsToDrop);
		
		// Activates slots coinsToDrop down to 1, so a roll of 4 uses slots 4, 3, 2 and 1. Slot 0
		// is never dropped.
		while(coinsToDrop < SpaceGoldArray.Length && coinsToDrop > 0)
			{
				GameObject Coin = SpaceGoldArray[coinsToDrop];
				Coin.transform.position = transform.position;
				Coin.gameObject.active = true;
				coinsToDrop--;
			}
	}
	
	void calculateAndDropAmmo()
	{
		// Only a roll of ammoDropMinChance drops anything, so the defaults drop one time in three.
		ammoDropRoll = Random.Range(ammoDropMinChance, ammoDropMaxChance);
		Debug.Log("ammoDropRoll = : " + ammoDropRoll);
		if(ammoDropRoll != ammoDropMinChance)
		{
			return;
		}
		
		// A roll of 0 to 7 (8 in 20) picks the disc, 8 to 16 (9 in 20) the missile, and 17 to 19
		// (3 in 20) the shock wave.
		ammoTypeDeterminationRoll = Random.Range(0, 20); // out of twenty
		if(ammoTypeDeterminationRoll <= 7)
		{		
			if(GameManagerScript.isEnergyDiscUnlocked() == true)
			{
				GameObject Ammo = AmmoDropArray[1];
				
				Ammo.transform.position = transform.position;
				Ammo.gameObject.active = true;
			}
			else
			{
				// If the disc is locked, slots 25 down to 1 drop instead. This needs the 51-slot
				// pool built when dropsAmmo is set.
				coinsToDrop = 25;
			
				while(coinsToDrop < SpaceGoldArray.Length && coinsToDrop > 0)
				{
					GameObject Coin = SpaceGoldArray[coinsToDrop];
					Coin.transform.position = transform.position;
					Coin.gameObject.active = true;
					coinsToDrop--;
				}
			}
		}
		else if (ammoTypeDeterminationRoll <= 16)
		{
			
			if(GameManagerScript.isMultiMissileUnlocked() == true)
			{
				GameObject Ammo = AmmoDropArray[0];
				
				Ammo.transform.position = transform.position;
				Ammo.gameObject.active = true;
			}
			else
			{
				coinsToDrop = 25;
			
				while(coinsToDrop < SpaceGoldArray.Length && coinsToDrop > 0)
				{
					GameObject Coin = SpaceGoldArray[coinsToDrop];
					Coin.transform.position = transform.position;
					Coin.gameObject.active = true;
					coinsToDrop--;
				}
			}
		}
		else if(ammoTypeDeterminationRoll <= 20)
		{

			if(GameManagerScript.isShockWaveUnlocked() == true)
			{
				GameObject Ammo = AmmoDropArray[2];
				
				Ammo.transform.position = transform.position;
				Ammo.gameObject.active = true;
			}
			else
			{
				// A locked shock wave is replaced by coins from slots 49 down to 1, the largest
				// fallback.
				coinsToDrop = 49;
			
				while(coinsToDrop < SpaceGoldArray.Length && coinsToDrop > 0)
				{
					GameObject Coin = SpaceGoldArray[coinsToDrop];
					Coin.transform.position = transform.position;
					Coin.gameObject.active = true;
					coinsToDrop--;
				}
			}
		}
			
	}
}
