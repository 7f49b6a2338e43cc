using UnityEngine;

/// <summary>
/// Survives scene loads and turns left clicks into shop purchases or level loads.
/// </summary>
public class itemsAndUpgradesMenuScript : MonoBehaviour {

	//raycast stuff
	private RaycastHit myRayCast;
	private GameObject detectedObject;
	private float rayLength = 100.0f;
	
	/// <summary>
	/// A purchase needs money of at least the cost, so exactly 850 buys the Shield and leaves 0.
	/// </summary>
	float multiMissileCost = 400f;
	float energyDiscCost = 500f;
	float shockWaveCost = 750f;
	float chargedLaserBeamCost = 1000f;
	float ShieldCost = 850f;
	
	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
				detectClickedObject();
		}
	}
	
	void detectClickedObject () {
		// Casts a ray from the main camera through the mouse, up to 100 units; nothing is hit
		// beyond that or without a collider.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out myRayCast, rayLength)) {
			detectedObject = myRayCast.collider.gameObject;
			
			if (detectedObject.collider.tag != string.Empty)
			{
				// Objects tagged "NULL" are never acted on.
				if (detectedObject.collider.tag != "NULL")
				{
					
					if (detectedObject.collider.tag == "Shield")
					{
						if (GameManagerScript.getPlayersMoney() >= ShieldCost){	//if u have enough money unlock the upgrade
							GameManagerScript.unlockShield();
							
							//deactivate this game object
							detectedObject = myRayCast.collider.gameObject;
							// An inactive object's collider can't be hit, so this item can't be
							// clicked and bought again.
							detectedObject.SetActiveRecursively(false);
							GameManagerScript.deductPlayerMoney(ShieldCost);	//substract the cost of the upgrade
						}
					}
					
					else if (detectedObject.collider.tag == "MultiMissile")
					{
						if (GameManagerScript.getPlayersMoney() >= multiMissileCost){	//if u have enough money unlock the upgrade
							GameManagerScript.unlockMultiMissile();
							
							//deactivate this game object
							detectedObject = myRayCast.collider.gameObject;
							detectedObject.SetActiveRecursively(false);
							GameManagerScript.deductPlayerMoney(multiMissileCost);	//substract the cost of the upgrade
						}
					}
					
					else if (detectedObject.collider.tag == "ChargedLaserBeam")
					{
						if (GameManagerScript.getPlayersMoney() >= chargedLaserBeamCost){	//if u have enough money unlock the upgrade
							GameManagerScript.unlockChargedLaserBeam();
							
							//deactivate this game object
							detectedObject = myRayCast.collider.gameObject;
							detectedObject.SetActiveRecursively(false);
							GameManagerScript.deductPlayerMoney(chargedLaserBeamCost);	//substract the cost of the upgrade
						}
					}
					
					else if (detectedObject.collider.tag == "ShockWave")
					{
						if (GameManagerScript.getPlayersMoney() >= shockWaveCost){	//if u have enough money unlock the upgrade
							GameManagerScript.unlockShockWave();
							
							//deactivate this game object
							detectedObject = myRayCast.collider.gameObject;
							detectedObject.SetActiveRecursively(false);
							GameManagerScript.deductPlayerMoney(shockWaveCost);	//substract the cost of the upgrade
						}
					}
					
					else if (detectedObject.collider.tag == "EnergyDisc")
					{
						if (GameManagerScript.getPlayersMoney() >= energyDiscCost){	//if u have enough money unlock the upgrade
							GameManagerScript.unlockEnergyDisc();
							
							//deactivate this game object
							detectedObject = myRayCast.collider.gameObject;
							detectedObject.SetActiveRecursively(false);
							GameManagerScript.deductPlayerMoney(energyDiscCost);	//substract the cost of the upgrade
						}
					}
					
					else if (detectedObject.collider.tag == "NextLevelButton")
					{
						Debug.Log("next level button clicked");
						// After level 4, the next level wraps to scene index 2. Otherwise it loads
						// last completed plus one, so 3 loads scene 4.
						if (GameManagerScript.getLastLevelCompleted() == 4){
							Application.LoadLevel(2);
						}
						else{
							Application.LoadLevel(GameManagerScript.getLastLevelCompleted()+1);
						}
					}
					
					else if (detectedObject.collider.tag == "ReplayLevelButton")
					{
						Debug.Log("replay level button clicked");
						// The last completed level number is used directly as the scene index.
						Application.LoadLevel(GameManagerScript.getLastLevelCompleted());
					}
				
			}
		}
	}
}
}
