/*
 * Handles the gameplay HUD. On wake-up and on every enable it destroys any object named "housead"
 * and hides the power-up panel while the player is Ordinary. The escape key pauses the game
 * through ClickManager.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameplayHudScript : MonoBehaviour {
	public GameObject powerupPanel;
	public GameObject gamePauseHud;
	MainScript mainScript;
	public ClickManager clickManager;
	// Use this for initialization
	void Awake () {
		Destroy(GameObject.Find("housead"));
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();	
	}
	void OnEnable(){
		Destroy(GameObject.Find("housead"));
		if(mainScript.playerState == PlayerState.Ordinary)
			powerupPanel.SetActiveRecursively(false);
	}	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			clickManager.pauseBtnGameplayClick();	
		}
	}

}
