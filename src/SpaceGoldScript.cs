using UnityEngine;

public class SpaceGoldScript : MonoBehaviour {

	private Transform myTransform;
	private Vector3 offScreenGoldReserve = new Vector3(-35,0,0);


	void Awake () {
		myTransform = transform;
	}

	/// <summary>
	/// Each touch credits one coin, because the object is moved away and switched off before it can
	/// trigger again.
	/// </summary>
	void OnTriggerEnter(Collider otherObject){
		if(otherObject.tag == "Player"){
			myTransform.position = offScreenGoldReserve; //move this reserve of gold away to out of view

			GameManagerScript.addToPlayersMoney(1); //add 1 gold to the players money total in the game manager script
			Debug.Log ("players money = " + GameManagerScript.getPlayersMoney());

			gameObject.active = false;	//deactivate this gold object
		}
	}
}
