/*
 * Tracks lives and the extra-life score threshold, keeps one icon per life, and runs the
 * death-and-respawn sequence. A hit calls destructor, which starts destroyShip only in the playing
 * state, so hits during an explosion or respawn are ignored. isPlaying stays false from the
 * explosion until the ship is back at y = 0, and PlayerWeaponsScript reads it to block firing.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour {

	
	private enum State {
		playing, exploding, invincible
	}
	
	
	private State state;
	public loadScreenScript loadingScript;
	public ComboManagerScript comboScript;
	public takesDamageScript takeDamageScript;
	public PlayerLaserBeamControlScript laserControlScript;
	
	/// <summary>
	/// Hides Component.transform with a reference cached in Awake.
	/// </summary>
	new Transform transform;
	public GameObject explosionPrefab;
	public GameObject lifeIcon;
		
	/// <summary>
	/// Eight slots, which also caps how many lives score can award.
	/// </summary>
	private GameObject[] LifeIconsArray = new GameObject[8];
	private Vector3 lifeIconPos = new Vector3(-.5f,-1.17f,0f);
	public bool isPlaying;
	private int blinkCount;
	private float shipInvisibleTime = 1.5f;
	private float shipMoveOnToScreenSpeed = 4.5f;
	private float blinkRate = 0.1f;
	private int numberOfTimesToBlink = 10;
	
	private float x;
	private float y;
	private float z;
	
	private float extraLifeAtScore;
	
	private float gameTimer;
	
	
	
	public AudioClip fireSoundclip;
	public AudioClip laserChargingSoundClip;
	
	void Awake () 
	{
		isPlaying = true;
		transform = base.transform;
		extraLifeAtScore = 50000.0f;
		scoreScript.lives = 6;
		int i = 0;
		// Six lives place icons at x = -0.5, 0.25, 1.0, 1.75, 2.5 and 3.25, leaving lifeIconPos at
		// 4.0 for the first extra-life icon.
		while(i < LifeIconsArray.Length && i < scoreScript.lives)
		{
			LifeIconsArray[i] = (GameObject)(GameObject.Instantiate(lifeIcon, lifeIconPos, Quaternion.identity));
			i+=1;
			lifeIconPos.x += 0.75f;
		}
	}
	
	void FixedUpdate()
	{
		if(loadingScript.levelActive)
		{
			// The threshold doubles with each award: 50000, then 100000, then 200000. A lost
			// life's icon is only shown again, while a new slot gets a new icon at the next x.
			if(scoreScript.Score > extraLifeAtScore-1f && scoreScript.lives < LifeIconsArray.Length)
			{
				scoreScript.lives+=1;
				extraLifeAtScore = (extraLifeAtScore * 2.0f);
				int iconIndex = scoreScript.lives - 1;
				if(LifeIconsArray[iconIndex] == null)
				{
					LifeIconsArray[iconIndex] = (GameObject)(GameObject.Instantiate(lifeIcon, lifeIconPos, Quaternion.identity));
					lifeIconPos.x += 0.75f;
				}
				LifeIconsArray[iconIndex].renderer.enabled = true;
				
			}
			
			gameTimer += Time.deltaTime;
		}
	}
	
	IEnumerator destroyShip()
	{
		laserControlScript.resetLaser();
		scoreScript.lives-=1;
		if(scoreScript.lives < 1)
		{
			Application.ExternalCall("kongregate.stats.submit", "Score", scoreScript.Score);
			Application.ExternalCall("kongregate.stats.submit", "QuadCombos", scoreScript.quadCombo);
			Application.ExternalCall("kongregate.stats.submit", "OctoCombos", scoreScript.octoCombo);
			Application.ExternalCall("kongregate.stats.submit", "LUCKY13", scoreScript.LUCKY13);
			Application.ExternalCall("kongregate.stats.submit", "UNSTOPPABLE", scoreScript.UNSTOPPABLE);
			Application.ExternalCall("kongregate.stats.submit", "ACE PILOT MEDALS", scoreScript.ACEPILOT);
			Application.LoadLevel(6);
		}
		// After the decrement, lives is the index of the icon for the life just lost, so going
		// from 6 to 5 hides icon 5, the rightmost.
		LifeIconsArray[scoreScript.lives].renderer.enabled = false;

		state = State.exploding;
		isPlaying = false;
		Instantiate (explosionPrefab,transform.position, Quaternion.identity);
		comboScript.resetCombo();
		
		
		// make invisible
		gameObject.renderer.enabled = false;
		transform.position = new Vector3(0f, -2.5f, transform.position.z);
		
		// After 1.5 s hidden, the ship climbs from y = -2.5 at 4.5 units per second, about 0.56 s,
		// with x held at 0.
		yield return new WaitForSeconds(shipInvisibleTime);
			
		//mae visible
		gameObject.renderer.enabled = true;
		
		
		//bring into visible zone
		while(transform.position.y < 0)
		{
			float amtToMove = shipMoveOnToScreenSpeed * Time.deltaTime;
			this.transform.position = new Vector3(0,transform.position.y+amtToMove,transform.position.z);
			yield return 0;
		}
		
		// invincbility blinking
		state = State.invincible;
		isPlaying = true;
		// A blink counts only when the renderer turns on, so 10 blinks take 20 toggles, about 2 s,
		// and end with the ship visible.
		while(blinkCount < numberOfTimesToBlink)
		{
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
			if(gameObject.renderer.enabled)
			{
				blinkCount++;
			}
			
			yield return new WaitForSeconds(blinkRate);
		}
		blinkCount = 0;	
		state = State.playing;
		takeDamageScript.resetValues();
		comboScript.resetCombo();	
	}
	
	
	public void destructor()
	{
		if(scoreScript.invulnerable == false && state == State.playing)StartCoroutine(destroyShip ());
	}
	
	
}
