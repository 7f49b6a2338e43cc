/*
 * Scores enemy kills and tracks a three-step chain of same-type kills that raises a score
 * multiplier. Enemies call updateComboChain, which shows a floating score popup, adds 100 times
 * the multiplier to the shared score and lights a chain icon. A third matching kill calls
 * addToComboMultiplier, which clears the chain, raises the multiplier, charges the player's
 * special power and shows milestone banners. A kill of another type in mid-chain calls resetCombo
 * instead, which drops the multiplier back to 1.
 */
using UnityEngine;
using System.Collections;

public class ComboManagerScript : MonoBehaviour {
	public SpriteText quadCombo, octoCombo, LUCKY13, 
		UNSTOPPABLE, ACEPILOT;
	public GameObject explosionPrefab;
	public GameObject explosionPrefab2;

	private Transform myTransform;
	
	public float timeToDisplayPopUpText = 2.5f;
	public float timeToDisplayScorePopUpText = 1.0f;
	
	float gameTimer, gameTimer2;

	public float lastEnemyTypeShot, scoreMultiplier = 1,
		playerScore, lastHighestCombo;
	
	public int currentChain;
	
	/// <summary>
	/// Holds three chain icons, one per chain step, created in Awake and hidden until lit.
	/// </summary>
	GameObject[] comboIconsArray = new GameObject[3];
	
	public GameObject comboIndicator;
	
	Vector3 comboIndicatorPos = new Vector3(-3.24f, -1.17f, 0f);
	
	public SpriteText multiplierText, scoreText, scorePopup,
			scorePopup2, scorePopup3, scorePopup4;
	
	/// <summary>
	/// Shared by every running popup coroutine; each one reads it before its first yield, so
	/// overlapping popups keep their own text.
	/// </summary>
	float tempScore = 0.0f;

	void Awake () 
		{
		quadCombo.renderer.enabled = false;
		octoCombo.renderer.enabled = false;
		UNSTOPPABLE.renderer.enabled = false;
		LUCKY13.renderer.enabled = false;
		ACEPILOT.renderer.enabled = false;
		
		scorePopup.renderer.enabled = false;
		scorePopup2.renderer.enabled = false;
		scorePopup3.renderer.enabled = false;
		scorePopup4.renderer.enabled = false;
		
		gameTimer = 0;
		gameTimer2 = 0;
		
		// This is the starting value for the last type; while currentChain is 0, the first kill
		// extends the chain whatever its type.
		lastEnemyTypeShot = 100;
		currentChain = 0;
		scoreMultiplier = 1;
		lastHighestCombo = 1;
		
		scoreText.Text = scoreScript.Score.ToString();
		
		int counter = 0;
		
		//create combo chain icons
		while(counter <3)
			{
			comboIconsArray[counter] = (GameObject)Instantiate(comboIndicator, comboIndicatorPos, Quaternion.identity);
			
			comboIconsArray[counter].renderer.enabled = false;
		
			counter++;
			// Example: the icons land at x = -3.24, -2.49 and -1.74.
			comboIndicatorPos.x += 0.75f;
			}
				
		}
	
	void Update () 
		{
		gameTimer += Time.deltaTime;
		gameTimer2+= Time.deltaTime;
		multiplierText.Text = scoreMultiplier.ToString();
		
		}
		
		
	//called by enemies when they take fatal damage
	public void updateComboChain(float thisEnemyTypeShot, Vector3 popupPos)
	  	{
		//displays points gained from shooting enemy
		StartCoroutine(displayPopupScoreText(popupPos));
		multiplierText.Text = scoreMultiplier.ToString();

		// Points use the multiplier from before this kill, so at multiplier 3 the kill adds 300
		// even if it completes a chain.
		scoreScript.Score += 100 * scoreMultiplier;
		scoreText.Text = scoreScript.Score.ToString();
		
		// The icon is lit before the type check, and the index stays 0 to 2 because reaching 3
		// sets it back to 0 in addToComboMultiplier; on a mismatch resetCombo hides it again.
		comboIconsArray[currentChain].renderer.enabled = true;

		// Example: types 1, 1, 2 reset on the third kill, while types 1, 1, 1 reach a chain of 3
		// and raise the multiplier.
		if(lastEnemyTypeShot != thisEnemyTypeShot && currentChain != 0)
			{resetCombo();}
		else
			{
			currentChain++;
			lastEnemyTypeShot = thisEnemyTypeShot;
		
			if(currentChain == 3)
			   {addToComboMultiplier();}
			}
		}
	

	//adds one to combo multiplier
	void addToComboMultiplier()
		{	
		//reset chain to 0
		comboIconsArray[0].renderer.enabled = false;
		comboIconsArray[1].renderer.enabled = false;
		comboIconsArray[2].renderer.enabled = false;
		
		currentChain = 0;
	
		scoreMultiplier ++;
		
		//rewards player with 30% charge to his special power when he completes a combo chain//
		GameObject player = GameObject.FindWithTag("Player");
		
		PlayerWeaponsScript weaponScript = 
			player.GetComponent<PlayerWeaponsScript> ();
		
		// Looks up the Player-tagged object on every completed chain and adds 0.30 to its power-up
		// energy.
		weaponScript.powerUpEnergy += 0.30f;
		
		//display combo popup text
		if(scoreMultiplier > 2)
		  	{
			// Banners appear only when the multiplier lands exactly on 4, 8, 13, 17 or 20; any
			// other value shows none.
			if(scoreMultiplier == 4)
		  		{StartCoroutine (displayQuadCombo());}
			
			else if(scoreMultiplier == 8)
		  		{StartCoroutine (displayOctoCombo());}
			
			else if(scoreMultiplier == 13)
		  		{StartCoroutine (displayLucky13());}
			
			else if(scoreMultiplier == 17)
		  		{StartCoroutine (displayUnstoppable());}
			
			else if(scoreMultiplier == 20)
		  		{StartCoroutine (displayAcePilot());}
		  	}
		
	  	// Keeps the best multiplier reached and writes it to the shared highestCombo as an int.
	  	if(scoreMultiplier > lastHighestCombo)
		  	{
		  	lastHighestCombo = scoreMultiplier;
		  
		  	scoreScript.highestCombo = (int)scoreMultiplier;
		  	}
		}
	
	
	
	//reset combo
	 public void resetCombo()
		{
		comboIconsArray[0].renderer.enabled = false;
		comboIconsArray[1].renderer.enabled = false;
		comboIconsArray[2].renderer.enabled = false;
		
		// Public, so it can be called from outside as well as from updateComboChain.
		currentChain = 0;
		scoreMultiplier = 1;
		}
	
	//display combo popup text//
	IEnumerator displayQuadCombo()
		{	
		//play quad combo explosion effect//
		Instantiate(explosionPrefab, quadCombo.transform.position, Quaternion.identity);
	 	
		// Each banner coroutine adds to its own tally on the score script and hides its banner
		// after timeToDisplayPopUpText seconds.
		scoreScript.quadCombo++;
			
		quadCombo.renderer.enabled = true;
		yield return new WaitForSeconds(timeToDisplayPopUpText);
		quadCombo.renderer.enabled = false;		
		}
	
	IEnumerator displayOctoCombo()
		{
		//play octo combo explosion effect//
		Instantiate(explosionPrefab, octoCombo.transform.position, Quaternion.identity);
		
		scoreScript.octoCombo++;
			
		octoCombo.renderer.enabled = true;
		yield return new WaitForSeconds(timeToDisplayPopUpText);
		octoCombo.renderer.enabled = false;	
		}
	
	/// <summary>
	/// Lucky 13 and the higher banners use the second explosion prefab.
	/// </summary>
	IEnumerator displayLucky13()
		{
		//play lucky 13 combo explosion effect//
		Instantiate(explosionPrefab2, LUCKY13.transform.position, Quaternion.identity);
		
		scoreScript.LUCKY13++;
		
		LUCKY13.renderer.enabled = true;
		yield return new WaitForSeconds(timeToDisplayPopUpText);
		LUCKY13.renderer.enabled = false;
		}
	
	IEnumerator displayUnstoppable()
		{
		//play unstoppable combo explosion effect//
		Instantiate(explosionPrefab2, UNSTOPPABLE.transform.position, Quaternion.identity);
		
		scoreScript.UNSTOPPABLE++;
			
		UNSTOPPABLE.renderer.enabled = true;
		yield return new WaitForSeconds(timeToDisplayPopUpText);
		UNSTOPPABLE.renderer.enabled = false;
		}
	
	
	IEnumerator displayAcePilot()
		{
		//play ace pilot combo explosion effect//
		Instantiate(explosionPrefab2, ACEPILOT.transform.position, Quaternion.identity);
				
		scoreScript.ACEPILOT++;
		
		ACEPILOT.renderer.enabled = true;
		yield return new WaitForSeconds(timeToDisplayPopUpText);
		ACEPILOT.renderer.enabled = false;
		}
	
	
	//display popup that shows score gained from shooting enemies		
	IEnumerator displayPopupScoreText(Vector3 Pos)
		
	  	{
	  	// Taken from the multiplier when the popup starts, so it matches the points just added. If
	  	// all four popups are already showing, this kill shows none.
	  	tempScore = 100 * scoreMultiplier;
	  
	  
	  	//use the first popup that is not already showing//		
		if(scorePopup.renderer.enabled == false)
		  {
		  scorePopup.Text = tempScore.ToString();
		  scorePopup.transform.position = Pos;
		  scorePopup.renderer.enabled = true;
		  
		  yield return new WaitForSeconds(timeToDisplayScorePopUpText);
		  
		  scorePopup.renderer.enabled = false;
		  }
		
		else if(scorePopup2.renderer.enabled == false)
		  {
		  scorePopup2.Text = tempScore.ToString();
		  scorePopup2.transform.position = Pos;
		  scorePopup2.renderer.enabled = true;
		  
		  yield return new WaitForSeconds(timeToDisplayScorePopUpText);
		  
		  scorePopup2.renderer.enabled = false;
		  }
		
		else if(scorePopup3.renderer.enabled == false)
		  {
		  scorePopup3.Text = tempScore.ToString();
		  scorePopup3.transform.position = Pos;
		  scorePopup3.renderer.enabled = true;
		  
		  yield return new WaitForSeconds(timeToDisplayScorePopUpText);
		  
		  scorePopup3.renderer.enabled = false;
		  }
		
		else if(scorePopup4.renderer.enabled == false)
		  {
		  scorePopup4.Text = tempScore.ToString();
		  scorePopup4.transform.position = Pos;
		  scorePopup4.renderer.enabled = true;
		  
		  yield return new WaitForSeconds(timeToDisplayScorePopUpText);
		  
		  scorePopup4.renderer.enabled = false;
		  }
	  	}
	}
