/*
 * Holds the game's state, raising OnGameStateChanged whenever it is assigned, counts the platforms
 * created, and runs a first-launch tutorial. Awake caches references, sets the GameReady state and
 * turns the tutorial on when the "Tut" preference is 0. StartGame switches to GameRunning and
 * starts scoring. Each ShowTutText call then shows the next tutorial prompt, from dash hints
 * through jump hints to a final tilt hint. The final prompt turns the tutorial off and saves that
 * choice.
 */
using System;
using System.Collections;
using UnityEngine;
public class MainScript : MonoBehaviour
{
	//Tutorial Vars
	public GameObject				tapPanel;
	public GameObject			jumpArrow;
	public GameObject				tiltPanel;
	public GameObject			tapPanelDash;
	public GameObject			tapPanelJump;
	
	public GameObject				BannerDisabler;
	
	public UITweener			tutBottomPanel;
	public UILabel					tutLabel;
	
	private GameObject 		tutBottomPanelGo;
	public bool		 			tutEnabled = false;
	public int					tutColCount;
	
	/// <summary>
	/// Step counter for ShowTutText. Values 0 to 10 each show a prompt and add one, so from 11 on a
	/// call does nothing.
	/// </summary>
	public int					tutColliderEnter = 0;
	
	//Main Vars
	private GameState			_gameState;
	public PlayerState 	playerState;
	
	private GameObject		player;
	private bool				isGameOver = false;
	public int					noOfPlatformsCreated;
	private	Transform		playerTransform;
	public ClickManager	clickManager;
	public bool					generateNextPowerUp;
	public float 				timeTinterval;
	private ScoreManager 	scoreManager;

	public event Action<GameState> OnGameStateChanged;
	
	/// <summary>
	/// The setter raises the event on every assignment, even when the new value equals the old one.
	/// </summary>
	public GameState gameState
	{
		get
		{
			return _gameState;
		}
		set
		{
			_gameState = value;
			
			if (OnGameStateChanged != null)
				OnGameStateChanged(_gameState);
		}
	}
	
	private void Awake()
	{
		// Requires tutBottomPanel to be assigned before Awake runs, or this line throws.
		tutBottomPanelGo			= tutBottomPanel.gameObject;
		scoreManager				= GetComponent<ScoreManager>();
		generateNextPowerUp = true;
		
		// Keeps the device screen from dimming or sleeping while this scene runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		gameState = GameState.GameReady;
		playerState = PlayerState.Ordinary;
		// If no object is named "MainPlayer", player is null and the next line throws.
		player = GameObject.Find("MainPlayer");
		playerTransform			=  player.transform;
		noOfPlatformsCreated	= 0;
		
		// GetInt returns 0 when the key is missing, so a first launch enables the tutorial. Step
		// 10 of ShowTutText stores 1 here.
		if(PlayerPrefs.GetInt("Tut") == 0)
		{
			tutEnabled = true;
		}
	}
	public void AddPlatforms()
	{
		noOfPlatformsCreated++;
	}

	public void StartGame()
	{
		gameState = GameState.GameRunning;
		scoreManager.StartScoreCalculation();
		
		// BannerDisabler stays active only while the tutorial runs; step 10 deactivates it.
		if(tutEnabled)
		{
			BannerDisabler.SetActive(true);
		}
	}
	
	// Garbage collect at intervals until the game is over.
	private IEnumerator GarbageCollectCoroutine(){
		// The state is checked only after each wait and collect, so one more collection can run
		// after the game is over.
		while (gameState != GameState.GameOver)	{
			yield return new WaitForSeconds(3.0f);
			GC.Collect();
		}
	}
	
	public void ShowTutText()
	{
		// Steps 0 and 4 set the label text and replay the bottom panel tween. The other steps only
		// reshow the control hint, and every step schedules the bottom panel to hide 2.5 s later.
		// For example, the fifth call (counter 4) with Tap controls shows jumpArrow and "SWIPE UP
		// TO JUMP".
		if(tutColliderEnter == 0)
		{
			tutColliderEnter++;
			
			tutBottomPanelGo.SetActiveRecursively(true);
			tutBottomPanel.Play(true);
			// Only Tap and Button controls get a hint panel. With any other control type no panel
			// appears, but the counter still advances.
			if(ControlType.CurrentControl == Controls.Tap)
			{
			tapPanel.SetActiveRecursively(true);
			tutLabel.text = "TAP TO DASH";
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
				tapPanelDash.SetActiveRecursively(true);
				tutLabel.text = "PRESS TO DASH";
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 1)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				tapPanel.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelDash.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 2)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				tapPanel.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelDash.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 3)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				tapPanel.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelDash.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 4)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
				tutLabel.text = "SWIPE UP TO JUMP";
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
				tapPanelJump.SetActiveRecursively(true);
				tutLabel.text = "PRESS TO JUMP";
			}
			tutBottomPanelGo.SetActiveRecursively(true);
			tutBottomPanel.Play(true);
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 5)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelJump.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 6)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelJump.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 7)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelJump.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 8)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelJump.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 9)
		{
			tutColliderEnter++;
			if(ControlType.CurrentControl == Controls.Tap)
			{
				jumpArrow.SetActiveRecursively(true);
			}
			else if(ControlType.CurrentControl == Controls.Button)
			{
			tapPanelJump.SetActiveRecursively(true);
			}
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
		}
		else if(tutColliderEnter == 10)
		{
			tutColliderEnter++;
			
			tutBottomPanelGo.SetActiveRecursively(true);
			tutLabel.text = "TILT TO MOVE";
			tutBottomPanel.Play(true);
			
			tiltPanel.SetActiveRecursively(true);
			// Hides the tilt hint after 3 s, separately from the 2.5 s hide of the label panel
			// below.
			Invoke("DisableTiltPanel", 3f);
			
			StartCoroutine(DisableTutLabels(tutBottomPanelGo));
			
			tutEnabled = false;
			// Saves the flag so that the check in Awake leaves the tutorial off on later launches.
			PlayerPrefs.SetInt("Tut", 1);
			
				BannerDisabler.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each call runs on its own timer, so a hide started by an earlier step can deactivate a panel
	/// that a later step has just shown.
	/// </summary>
	private IEnumerator DisableTutLabels(GameObject go)
	{
		yield return new WaitForSeconds(2.5f);
		go.SetActiveRecursively(false);
	}
	
	private void DisableTiltPanel()
	{
		tiltPanel.SetActiveRecursively(false);
	}
	
	public void ActivateBrokkentrackCollider()
	{
		// Finds only the objects that are active and tagged "BrokkenTrack" when this is called.
		// Each one needs a child named "SpawnPoint" carrying a WaypointsScript, or the chain below
		// throws.
		GameObject[] BrokkenTracks =GameObject.FindGameObjectsWithTag("BrokkenTrack");
		foreach(GameObject BrokkenTrack in BrokkenTracks)
		{
			BrokkenTrack.transform.FindChild("SpawnPoint").GetComponent<WaypointsScript>().ActivateSideCollider();
		}
	}
}
