/*
 * Drives the game's menu and HUD flow. Button handlers switch which HUD GameObjects are active,
 * pause and resume by setting Time.timeScale together with MainScript.gameState, and push
 * end-of-run coins and mission counts into VirtualStore. Settings and cross-scene flags live in
 * PlayerPrefs. Restart and home both reload the "UnicornGame" scene, and the IsRestart flag
 * written just before the reload tells Start whether to skip the main menu. At game over,
 * ShowGameoverHud compares the run against the cached high score and either records a new best or
 * offers a one-time continue, which ContinueGame carries out by reviving the player into the pause
 * screen.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine.UI;

public class ClickManager : MonoBehaviour {

	//tower run tween variables¨
	public UITweener TutBottomPanel;
	public UITweener missionTokenPanel;
	public GameObject tapPanel,tiltPanel;
	/// <summary>
	/// Passed unchanged to both share calls; nothing in this class assigns it.
	/// </summary>
	private string shareCommon=string.Empty;
	public AudioSource audioSource;
	//game object variables
	public GameObject mainMenuHid,gamePlayHud,gamePauseHud,missionHud,inAppPurchaseHud,powerUpsHud,highscoreHud,gameOverHud,getCoinsHud,googleGameServicesHUD;
	public UISprite powerUpImage;
	public UILabel multiplierLabel;
	public GameObject progressBar;
	public GameObject powerupPanel;
	/// <summary>
	/// Working copy of the persisted HomeBtmClickCount counter, refreshed from PlayerPrefs before
	/// each increment.
	/// </summary>
	private int homeBtmClickCount = 0;
	public UISprite soundSpriteGamePause;
	public GameObject muteButton;
    //share static variable
	public static AndroidJavaClass mShareContext,mShareContext1;
	public static AndroidJavaObject mCurrentActivity=null;
	//gameover hud
	public Text coinsGameoverLabel;
	public Text scoreGameoverLabel;

	GameObject gameManager;
	MainScript mainScript;
	ScoreManager scoreManager;
	VirtualStore virtualStore;

	//highscore variables
	public Text highScoreText;
	public GameObject displayHighScore;
	/// <summary>
	/// Best score, read once in Awake; ShowGameoverHud raises it and saves it back.
	/// </summary>
	private int highscore;
	public GameObject continueGameHud;
	/// <summary>
	/// Limits the continue offer to once per scene load; reloading the scene resets it through
	/// Awake.
	/// </summary>
	private bool continueShown;
	public MovementScript movementScript;


	// Use this for initialization
	void Awake (){

		// GameManager must exist when this Awake runs, or the component lookups below fail.
		gameManager = GameObject.Find("GameManager");
		mainScript = gameManager.GetComponent<MainScript>(); 
		scoreManager = gameManager.GetComponent<ScoreManager>();
		virtualStore = gameManager.GetComponent<VirtualStore>();
		if(mShareContext == null)
			mShareContext = new AndroidJavaClass("com.example.unicornrunner.Share");

		highscore = PlayerPrefs.GetInt("HighScore");
		continueShown = false;
	}
	/// <summary>
	/// Unity calls this both when the app goes to the background and when it returns. After the
	/// first call hides the gameplay HUD, the second call finds it inactive and does nothing.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		
		if(gamePlayHud.active ==true)
			
			pauseBtnGameplayClick();
		
	}
	
	void Start () {
	
		// IsRestart is 1 only after RestartBtnClick reloaded the scene, so a restart drops
		// straight into a new run. Home, quit and a fresh launch leave it at 0 and show the main
		// menu.
		if(PlayerPrefs.GetInt("IsRestart") == 0)
			mainMenuHid.SetActive(true);
		
		else
		{
			mainMenuHid.SetActive(false);
			gamePlayHud.SetActiveRecursively(true);
			mainScript.StartGame();
		}
		// A Sound pref of 0 means sound on and 1 means muted; a missing key reads as 0, so sound
		// starts on.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			StartSound();
			muteButton.SetActive(false);
			soundSpriteGamePause.spriteName = "SOUND_PAUSE";
		}
		else
		{
			StopSound();
			muteButton.SetActive(true);
			soundSpriteGamePause.spriteName = "MUTE_PAUSE";
		}
	}
	/// <summary>
	/// Flips the saved sound pref and keeps the AudioSource mute, the mute button, the pause-screen
	/// sprite and the NGUI volume in step with it.
	/// </summary>
	public void SoundBtnClick()
	{		
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound",1);
			StopSound();
			muteButton.SetActive(true);
			soundSpriteGamePause.spriteName = "MUTE_PAUSE";
			NGUITools.soundVolume = 0;

		}else{
			PlayerPrefs.SetInt("Sound",0);
			StartSound();
			muteButton.SetActive(false);
			soundSpriteGamePause.spriteName = "SOUND_PAUSE";
			NGUITools.soundVolume = 1;
		}
		
	}
	//method to start game
	public void PlayBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		gamePlayHud.SetActiveRecursively(true);
		mainScript.StartGame();
	}
	
	
	//method to open store 
	public void ShopBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		powerUpsHud.SetActiveRecursively(true);
	}
	//method to open store from gameover screen
	public void ShopBtnGameOverClick(){
		gameOverHud.SetActiveRecursively(false);
		powerUpsHud.SetActiveRecursively(true);
	}
	//method to open google game services screen
	void GPGSBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		googleGameServicesHUD.SetActive(true);
	}
	//method to open mission screen
	void MissionBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		missionHud.SetActiveRecursively(true);
	}
	//method to open highscore screen
	void HighscoreBtnMainMenuClick(){
		mainMenuHid.SetActiveRecursively(false);
		highscoreHud.SetActiveRecursively(true);
	}
	//method to launch rating page
	void RateThisBtnMainMenuClick(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.unicornrunner&hl=en");			
	}
	//method to launch more episode page
	public void MoreGamesBtnMainMenuClick(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	//method to stop all sounds
	void StopSound(){
		audioSource.mute = true;
	}
	//method to start all sounds
	void StartSound(){
		audioSource.mute = false;
	}
	//method to display powerup image and time on powerupbar
	public void ShowPowerupBar(float powerupTime)
	{ 
		powerupPanel.SetActiveRecursively(true);	
		
		// The Ordinary state shows the shield sprite; any other state keeps the previous sprite.
		if(mainScript.playerState == PlayerState.Boost)
			powerUpImage.spriteName = "BOOST";
		else if(mainScript.playerState == PlayerState.Magnet)
			powerUpImage.spriteName = "MAGNET";
		else if(mainScript.playerState == PlayerState.Multiplier)
			powerUpImage.spriteName = "MULTIPLIER";
		else if(mainScript.playerState == PlayerState.Ordinary)
			powerUpImage.spriteName = "SHIELD";	

		StartCoroutine(StartTime(powerupTime, progressBar));					
	}
	/// <summary>
	/// Empties the slider in 0.1 s ticks. With a time of 5, t is 0.02 and the loop runs 50 times,
	/// taking the slider from 1 to 0 over about 5 s. WaitForSeconds uses scaled time, so the
	/// countdown halts while timeScale is 0. A time of 0 skips the loop and hides the panel at
	/// once.
	/// </summary>
	IEnumerator StartTime(float time, GameObject ProgressBar) {	
		ProgressBar.GetComponent<UISlider>().sliderValue = 1;
		int i = 0;
		float t = 1 / (10 * time) ;	
		while (i != (int)(10 * time)) {
			ProgressBar.GetComponent<UISlider>().sliderValue -= t;
			yield return new WaitForSeconds(0.1f);
			i++;
		}
		powerupPanel.SetActiveRecursively(false);
	}
	//method to set multiplier label
	public void SetMultiplierLabel(int multiplierValue)
	{
		multiplierLabel.text = multiplierValue.ToString()+"X";
	}
	// method when pause button is clicked on gameplay hud
	public void pauseBtnGameplayClick(){
		// The game-over check keeps the escape key and app pauses from covering the game-over
		// screen with the pause HUD.
		if(mainScript.gameState != GameState.GameOver)
		{
			//pause game
			mainScript.gameState = GameState.GamePause;
			Time.timeScale = 0;
			
			//toggle hud
			gamePlayHud.SetActiveRecursively(false);
			gamePauseHud.SetActiveRecursively(true);
		}
	}
	//method when resume button is clicked on pause hud
	void ResumeBtnGamePauseClick(){
		//start game
		Time.timeScale = 1;
		
		//toggle hud
		gamePauseHud.SetActiveRecursively(false);
		gamePlayHud.SetActiveRecursively(true);
		
		//change state of game
		mainScript.gameState = GameState.GameRunning;
	}

	//method to continue gameplay
	public void ContinueGame(){
		// Revives the player by lifting them to a y of 30, clearing the game-over flag and
		// resetting to Ordinary. It then freezes time and opens the pause HUD, so the run resumes
		// only through the resume button.
		Vector3 playerPos = movementScript.gameObject.transform.position;
		playerPos.y = 30;
		movementScript.transform.position = playerPos;
		movementScript.isGameover = false;
		mainScript.playerState = PlayerState.Ordinary;
		mainScript.gameState = GameState.GamePause;
		Time.timeScale = 0;
		
		//toggle hud
		gamePlayHud.SetActiveRecursively(false);
		gamePauseHud.SetActiveRecursively(true);
		gameOverHud.SetActive(false);
		continueGameHud.SetActive(false);

		movementScript._dash = false;
		movementScript.PlayRunAnimation();
		movementScript.OnContinue();
	}

	//method to call gameover
	public void GameOver(float time){
		// Invoke counts scaled time, so the game-over screen waits for the given seconds of game
		// time.
		Invoke("ShowGameoverHud", time);
	}

	//method to show gameover hud
	void ShowGameoverHud(){
		if(tiltPanel.active==true)
			tiltPanel.SetActiveRecursively(false);
		gamePlayHud.SetActiveRecursively(false);
		gameOverHud.SetActive(true);
		
		int finalCoins = scoreManager.GetFinalCoins();
		int finalMition = scoreManager.GetFinalMissionNum();

		coinsGameoverLabel.text = finalCoins.ToString();
		scoreGameoverLabel.text = scoreManager.GetFinalScores().ToString();

		// Banks the run's coins and mission count every time the game-over screen appears.
		virtualStore.AddCoinsAndMission(finalCoins,finalMition);	
		// Example: with a best of 1000, a score of 1200 is saved as the new best and its banner
		// appears 1.3 s later. A score of 600 beats half the best (500) and brings up the continue
		// offer if it has not been shown yet. A score of 400 gets neither.
		if(highscore < scoreManager.GetFinalScores()){	
			highscore = scoreManager.GetFinalScores();			
			PlayerPrefs.SetInt("HighScore", highscore);
			Invoke("ShowHighScore",1.3f);
		}
		else if(scoreManager.GetFinalScores() > highscore - highscore * 0.5f &&  !continueShown){
			continueShown = true;
			continueGameHud.SetActive(true);

		}
		
		// Runs after any update above, so a new record shows here at once.
		highScoreText.text = highscore.ToString();
		
	}
	void ShowHighScore()
	{
		displayHighScore.SetActive(true);
		
	}

	void sendScoreToFlurry(int score)
	{
	}
	//method to get coins
	public void getcoinsClick()
	{
		powerUpsHud.SetActiveRecursively(false);
		getCoinsHud.SetActiveRecursively(false);
		inAppPurchaseHud.SetActiveRecursively(true);
	}
	public void CancelGetCoinsClick()
	{
		getCoinsHud.SetActiveRecursively(false);
	}
	void StoreBtnClick(){
		inAppPurchaseHud.SetActiveRecursively(true);
		powerUpsHud.SetActiveRecursively(false);
	}
	void PowerupsBtnClick(){
		powerUpsHud.SetActiveRecursively(true);
		inAppPurchaseHud.SetActiveRecursively(false);
	}
	public void RestartBtnClick()		
	{
		
		Destroy(GameObject.Find("housead"));
		// Restart can be pressed from the pause screen, where timeScale is 0, and timeScale
		// carries over into the reloaded scene.
		Time.timeScale=1;
		// Tells the reloaded scene's Start to begin play without the main menu.
		PlayerPrefs.SetInt("IsRestart",1);

		int finalCoins = scoreManager.GetFinalCoins();
		int finalMissioon = scoreManager.GetFinalMissionNum();
		virtualStore.AddCoinsAndMission(finalCoins,finalMissioon);
		Application.LoadLevel("UnicornGame");
	}
/************************************** Function For Whatsapp  Application**********************************************************/
	
	public void shareButtonWhatsApp(){
			// Calls a static method on the Java class handle created in Awake, passing
			// shareCommon.
			mShareContext.CallStatic("whatAppSharing",shareCommon);
	}
	
	public void shareButtonCommon(){
		mShareContext.CallStatic("commomnSharing",shareCommon);
	}
/************************************************************************************************************************************/
	public void HomeBtnClickShop()		
	{
		
		// Unlike HomeBtnClick, this path does not bank the run's coins and mission count before
		// reloading.
		Time.timeScale=1;
		PlayerPrefs.SetInt("IsRestart",0);

		if(mainScript.gameState == GameState.GameOver)
		{
			// The home-press counter grows only when leaving from the game-over state.
			homeBtmClickCount = PlayerPrefs.GetInt("HomeBtmClickCount")+1;
			PlayerPrefs.SetInt("HomeBtmClickCount",homeBtmClickCount);
		}

		Application.LoadLevel("UnicornGame");
	}
	
	/// <summary>
	/// Returns to the main menu by reloading with IsRestart set to 0, after banking the run's coins
	/// and mission count.
	/// </summary>
	public void HomeBtnClick()		
	{
		Time.timeScale=1;
		PlayerPrefs.SetInt("IsRestart",0);
		
		int finalCoins = scoreManager.GetFinalCoins();
		int finalMissioon = scoreManager.GetFinalMissionNum();
		virtualStore.AddCoinsAndMission(finalCoins,finalMissioon);
		

		if(mainScript.gameState == GameState.GameOver)
		{
			homeBtmClickCount = PlayerPrefs.GetInt("HomeBtmClickCount")+1;
			PlayerPrefs.SetInt("HomeBtmClickCount",homeBtmClickCount);
		}

		Application.LoadLevel("UnicornGame");
	}
	
	/// <summary>
	/// Plays the tutorial panel tween backwards after 1.5 s.
	/// </summary>
	IEnumerator PingPongFinished(){
		
		yield return new WaitForSeconds(1.5f);
		TutBottomPanel.Play(false);				
	}
	/// <summary>
	/// Reverses the mission token tween after 1 s, then hides the panel 1 s later, giving the
	/// reverse tween that time to run.
	/// </summary>
	IEnumerator RevertMissionTokenPanel(){
		yield return new WaitForSeconds(1f);
		missionTokenPanel.Play(false);
		yield return new WaitForSeconds(1f);
		missionTokenPanel.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Clears the restart flag so the next launch opens on the main menu.
	/// </summary>
	void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("IsRestart",0);
	}
}
