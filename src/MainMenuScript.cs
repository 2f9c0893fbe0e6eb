/*
 * Grants starting coins on first launch and handles Escape in the main menu, which either quits
 * or, on every third press, shows the rate panel until the rate button has been clicked.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour 
{
	

	public GameObject rateThisAppHud;
	public GameObject StartAppGameObject;
	public ClickManager clickManager;


	// Use this for initialization
	void Start ()
	{
		// GetInt gives 0 for an absent key, so the 1000 coins are granted only once, after which
		// the flag is set to 1.
		if(PlayerPrefs.GetInt("FirstTimeCoins") == 0) 
		{
			PlayerPrefs.SetInt("Coins", 1000) ;
			PlayerPrefs.SetInt("FirstTimeCoins", 1) ;
		}
	}
	
	void OnEnable()	
	{
	
	}
	
	void OnDisable()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{		
			if(!rateThisAppHud.active)
			{
				PlayerPrefs.SetInt("RateAppDialog",PlayerPrefs.GetInt("RateAppDialog")+1);
				// With counts 3, 6, 9 and so on, the panel is shown; any other count quits.
				if(PlayerPrefs.GetInt("RateAppDialog")%3==0)
				{
					if(PlayerPrefs.GetInt("RateButtonClick")==0)
					{				
						rateThisAppHud.SetActiveRecursively(true);		
					}
					else
					{
						Application.Quit();
					}
				}
				else
				{
					Application.Quit();
				}	
			}
		}
	}
	
	void RateThisAppButtonClick()
	{
		rateThisAppHud.SetActiveRecursively(false);
		PlayerPrefs.SetInt("RateButtonClick",1);
		
	}
	
	void LaterButtonClick()
	{
		int i = PlayerPrefs.GetInt("RateAppDialog")+1;	
		PlayerPrefs.SetInt("RateAppDialog",i);
		Application.Quit();
	}
	
	
}
