using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Keeps "HighScoreNew", the best score used for the online leaderboard, separate from the
/// "HighScore" key that ClickManager uses.
/// </summary>
public class GameOverScript : MonoBehaviour {

	public ScoreManager scoreHandler;
	public GameObject signout_button,signin_button;
	public static AndroidJavaClass mShareContext1;
	public static AndroidJavaObject mCurrentActivity=null;
	// Use this for initialization
	void Start () {		
		int scoreVal = scoreHandler.GetFinalScores();

		//if current score is greater than high score
		if(PlayerPrefs.GetInt("HighScoreNew") < scoreVal)
		{
			PlayerPrefs.SetInt("HighScoreNew",scoreVal);		
		}	
	}
	
	void SignIn_Button(){
		NGUIDebug.Log ("logi from here");

		 // InvokeRepeating calls checksignin every 0.1 s until CancelInvoke is called.
		 InvokeRepeating("checksignin",0.1f,0.1f);
	}
	void SignOut_Button(){
		InvokeRepeating("checksignout",0.1f,0.1f);
	}
	void LeaderBoard_Button()
	{
	}
	void Achievements_Button()
	{
	}

	void checksignin(){
	}
	void checksignout(){
	}
	// Update is called once per frame
	void Update () {	


	}
}
