/*
 * Resets two PlayerPrefs values at startup and loads the controls selection scene after a
 * two-second wait; BringDashLabel instead schedules the game scene two seconds later.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour 
{
		
	// Use this for initialization
	void Start () 
	{
		PlayerPrefs.SetInt("HomeBtmClickCount",0);
		PlayerPrefs.SetInt("IsRestart",0);
		StartCoroutine(LoadControlsSelection());
	}
	
	IEnumerator LoadControlsSelection()
	{
	
		yield return new WaitForSeconds(2.0f);
		
		Application.LoadLevel("ControlsSelection");
	
	}
	
	void BringDashLabel()
	{
		Invoke("LoadMainScene",2.0f);
	}
	void LoadMainScene()
	{
		Application.LoadLevel("UnicornGame");
	}

}
