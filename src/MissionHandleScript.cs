/*
 * Shows the current mission's number and description whenever its panel is enabled, reading the
 * mission index from PlayerPrefs; Escape brings back the main menu panel and hides this one.
 */
using UnityEngine;

public class MissionHandleScript : MonoBehaviour 
{
	
	public GameObject mainmenuHud;
	public UILabel missionLabel;
	public UILabel missionNo;
	void OnEnable()
	{
		CheckMission(PlayerPrefs.GetInt("MissionNum"));
	}
	void CheckMission(int missionNum)
	{
		// The stored index is zero-based and the displayed number is one higher, so index 4 shows
		// "5" with the 500-coin mission. An index outside 0 to 9 matches no case and leaves both
		// labels with their previous text.
		switch(missionNum)
		{
		case 0:
			missionNo.text = "1";
			missionLabel.text = "collect 100 coins in one run";
			break;
		case 1:
			missionNo.text = "2";
			missionLabel.text="collect 250 coins in one run";
			break;
		case 2:
			missionNo.text = "3";
			missionLabel.text="Dash 10 Obstacles in one run";
			break;
		case 3:
			missionNo.text = "4";
			missionLabel.text="Dash 15 Obstacles in one run";
			break;
		case 4:
			missionNo.text = "5";
			missionLabel.text="collect 500 coins in one run";
			break;
		case 5:
			missionNo.text = "6";
			missionLabel.text="cover 5000 meters in one run";
			break;
		case 6:
			missionNo.text = "7";
			missionLabel.text="Jump over 5 obstacles in one run";
			break;
		case 7:
			missionNo.text = "8";
			missionLabel.text="Dash 25 obstacle in one run";
			break;
		case 8:
			missionNo.text = "9";
			missionLabel.text="Jump over 10 obstacles in one run";
			break;
		case 9:
			missionNo.text = "10";
			missionLabel.text="collect 5000 coins in one run";
			break;
		}
	}
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			mainmenuHud.SetActiveRecursively(true);
			gameObject.SetActiveRecursively(false);
		}
	}
}
