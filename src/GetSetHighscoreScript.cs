/*
 * Runs the online leaderboard screen. On enable it checks connectivity, then either asks once for
 * a player name or shows the board and starts a fetch; offline it shows only the failure panel.
 * Submitting a name stores it, posts the current score when it is at least the saved best, and
 * fetches the board two seconds later. Escape or home reloads the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;

public class GetSetHighscoreScript : MonoBehaviour {

	public GlobalHighScoreDataScript globalHighScoreDataScript;
	public GameObject EnterYourNameHUD,GlobalLeaderBoardHUD;
	public UILabel playerName;
	public GameObject loadingSpriteNew,connectionFailure;
	public ScoreManager scoreHandler;
	public ClickManager clickManager;

	// Use this for initialization
	void Start () {
		
		
	}
	void OnEnable()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			// The "name" flag stays 0 until a name has been submitted, so the prompt appears only
			// before the first submission.
			if(PlayerPrefs.GetInt("name")==0){
				loadingSpriteNew.SetActiveRecursively(false);
				EnterYourNameHUD.SetActiveRecursively(true);
				GlobalLeaderBoardHUD.SetActiveRecursively(false);
			}
			else{
				loadingSpriteNew.SetActiveRecursively(true);
				EnterYourNameHUD.SetActiveRecursively(false);
				GlobalLeaderBoardHUD.SetActiveRecursively(true);
				globalHighScoreDataScript.GetGlobalUserDataVal1();
			}
		}
		else
		{
			loadingSpriteNew.SetActiveRecursively(false);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(false);
			connectionFailure.SetActiveRecursively(true);
		}
	}

	void Update () {
		if (Input.GetKeyDown("escape"))
		{
			Application.LoadLevel("UnicornGame");	
		}
	}
	void HomeBtnClick(){
		Application.LoadLevel("UnicornGame");		
	}

	IEnumerator GetAllData(){
		yield return new WaitForSeconds(2);
		globalHighScoreDataScript.GetGlobalUserDataVal1();
	}

	private void SubButtonClicked(){
		// The placeholder text and an empty label are rejected and leave the screen unchanged.
		if(playerName.text == "Player Name" || playerName.text.Length < 1){

		}
		else{
			PlayerPrefs.SetInt("name",1);
			PlayerPrefs.SetString("username", playerName.text);

			loadingSpriteNew.SetActiveRecursively(true);
			EnterYourNameHUD.SetActiveRecursively(false);
			GlobalLeaderBoardHUD.SetActiveRecursively(true);
						
			int scoreVal = scoreHandler.GetFinalScores();
			//if current score is the high score (saved at game over) or greater
			if(scoreVal > 0 && PlayerPrefs.GetInt("HighScoreNew") <= scoreVal)
			{
				PlayerPrefs.SetInt("HighScoreNew",scoreVal);
				globalHighScoreDataScript.PostGlobalScore(scoreVal);
			}
			// The 2 s wait starts the fetch well after the post coroutine's own 0.2 s wait.
			StartCoroutine("GetAllData");
		}

	}
	public void TestBtnClick(){

	}
}
