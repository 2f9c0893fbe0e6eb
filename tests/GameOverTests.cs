/*
 * Plays runs to their end through the Play helpers and checks the game-over screen, the restart
 * and home buttons, missions and sharing by reading PlayerPrefs, active objects and label texts.
 * Most tests seed PlayerPrefs in the before callback, which runs before the scene loads. They then
 * hold the horse aside with RunAside and end the run with FallAfter, which carries the horse
 * forward and drops it. The continue offer depends on the final score against the stored
 * HighScore.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
	/// <summary>
	/// Find's result is used unchecked, so a missing object ends the test with an exception rather
	/// than a failed assertion.
	/// </summary>
	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	[Fact]
	public void GameOver_AboveHalfTheBestOffersOneContinueThatResumesPaused()
	{
		Play.RunAside(() => PlayerPrefs.SetInt("HighScore", 10000));
		// With a best of 10000, a 6000-metre run is meant to score above 5000, half the best,
		// which opens the continue offer.
		Play.FallAfter(6000);
		Assert.True(Play.Active("ContinueGameHud"));
		Assert.Equal("10000", Text("HighScoreText"));
		Play.Do("click ClickManager ContinueGame");
		// The continue lifts the horse back to height 30 and leaves the game paused with timeScale
		// 0, so the run resumes only on the resume click.
		Assert.Equal(30f, Play.Horse.transform.position.y, 0);
		Assert.Equal(GameState.GamePause, Play.Main.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("GamePauseHud"));
		Assert.Equal(70f, Play.Horse.speed);
		Play.Do("click ClickManager ResumeBtnGamePauseClick");
		// Falling again at once ends the run for good: only one continue is offered, so the
		// game-over panel shows without the continue panel.
		Play.FallAfter(0);
		Assert.True(Play.Active("GameOverHud"));
		Assert.False(Play.Active("ContinueGameHud"));
	}

	[Fact]
	public void GameOver_AtHalfTheBestOrBelowNoContinue()
	{
		Play.RunAside(() => PlayerPrefs.SetInt("HighScore", 10000));
		Play.FallAfter(4000);
		// Checking the score itself makes sure this case is really at or below half of 10000;
		// otherwise a missing continue panel would prove nothing.
		Assert.True(Play.Main.GetComponent<ScoreManager>().GetFinalScores() < 5000);
		Assert.False(Play.Active("ContinueGameHud"));
		Assert.False(Play.Active("NewRecord"));
	}

	[Fact]
	public void GameOver_ANewBestIsSavedAndShownWithoutAContinue()
	{
		// A best of 100 is meant to be beaten by a 3000-metre run, so the new score must land in
		// both HighScore and HighScoreNew.
		Play.RunAside(() => PlayerPrefs.SetInt("HighScore", 100));
		Play.FallAfter(3000);
		int score = Play.Main.GetComponent<ScoreManager>().GetFinalScores();
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(score, PlayerPrefs.GetInt("HighScoreNew"));
		Assert.Equal(score.ToString(), Text("HighScoreText"));
		Assert.True(Play.Active("NewRecord"));
		Assert.False(Play.Active("ContinueGameHud"));
	}

	[Fact]
	public void RestartAndHome_RestartRunsAtOnceHomeCountsAndQuitClears()
	{
		Play.RunAside();
		Play.FallAfter(3000);
		// The short wait lets the restart take effect; IsRestart at 1, a running game and the
		// gameplay HUD show that the restart skips the main menu.
		Play.Do("click ClickManager RestartBtnClick", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("IsRestart"));
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Assert.True(Play.Active("GamePlayHud"));
		Assert.Equal(40f, Play.Horse.speed);

		Play.FallAfter(3000);
		Play.Do("click ClickManager HomeBtnClick", "wait 0.1");
		// Home clears IsRestart and raises HomeBtmClickCount to 1.
		Assert.Equal(0, PlayerPrefs.GetInt("IsRestart"));
		Assert.Equal(1, PlayerPrefs.GetInt("HomeBtmClickCount"));
		Assert.True(Play.Active("MainMenuHud"));
		Assert.Equal(70f, Play.Horse.speed);

		// Going home from the pause screen leaves the count at 1 and must put timeScale back to 1,
		// since a pause sets it to 0.
		Play.Do("click ClickManager PlayBtnMainMenuClick", "click ClickManager pauseBtnGameplayClick", "click ClickManager HomeBtnClick", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("HomeBtmClickCount"));
		Assert.Equal(1f, Time.timeScale);

		// Quitting is expected to clear a leftover IsRestart, so the next launch does not start as
		// a restart.
		PlayerPrefs.SetInt("IsRestart", 1);
		Play.Do("quit");
		Assert.Equal(0, PlayerPrefs.GetInt("IsRestart"));
	}

	[Fact]
	public void Missions_TheScreenShowsTheCurrentMissionAndARunThatMeetsItAdvances()
	{
		// The stored number counts the missions done: 5 is shown as mission 6, whose goal is 5000
		// metres.
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("MissionNum", 5));
		Play.Do("click ClickManager MissionBtnMainMenuClick");
		Assert.Equal("6", Play.Label("MissionNo"));
		Assert.Equal("cover 5000 meters in one run", Play.Label("MissionLabel"));
		Play.Do("key escape");
		Assert.True(Play.Active("MainMenuHud"));

		Play.Do("click ClickManager PlayBtnMainMenuClick", "tilt -1", "wait 0.3");
		// 5100 metres passes mission 6's 5000, so MissionNum becomes 6 and the mission screen then
		// shows the next goal.
		Play.FallAfter(5100);
		Assert.Equal(6, PlayerPrefs.GetInt("MissionNum"));
		Play.Do("click ClickManager HomeBtnClick", "click ClickManager MissionBtnMainMenuClick");
		Assert.Equal(6, PlayerPrefs.GetInt("MissionNum"));
		Assert.Equal("Jump over 5 obstacles in one run", Play.Label("MissionLabel"));
	}

	[Fact]
	public void Missions_JumpedObstaclesCountButTheContinuesLiftAddsNone()
	{
		Play.RunAside(() => { PlayerPrefs.SetInt("MissionNum", 6); PlayerPrefs.SetInt("HighScore", 300); });
		// Each pass places a free obstacle 15 ahead on the horse's lane and swipes, and the 1.2 s
		// wait lets it pass; four jumps fall one short of the mission's five.
		for (int i = 0; i < 4; i++)
		{
			Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Obstacle"), 15);
			Play.Do("swipe", "wait 1.2");
		}
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		// The fifth obstacle gets no swipe, so the run ends; with a best of 300 the continue is
		// offered, and its lift must not count as a jump, which keeps MissionNum at 6.
		Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Obstacle"), 10);
		Play.Do("wait 2");
		Assert.True(Play.Active("ContinueGameHud"));
		Play.Do("click ClickManager ContinueGame", "click ClickManager ResumeBtnGamePauseClick");
		Play.FallAfter(0);
		Assert.Equal(6, PlayerPrefs.GetInt("MissionNum"));
	}

	[Fact]
	public void Share_TheGameOverButtonsCallTheSharePlugIn()
	{
		Play.RunAside();
		Play.FallAfter(3000);
		Assert.True(Play.Active("ShareButtons"));
		// Both buttons are judged only by the CallStatic lines the share class call leaves in the
		// log.
		Play.Do("click ClickManager shareButtonWhatsApp", "click ClickManager shareButtonCommon");
		Assert.True(Play.Logged("AndroidJavaClass(com.example.unicornrunner.Share).CallStatic(whatAppSharing"));
		Assert.True(Play.Logged("AndroidJavaClass(com.example.unicornrunner.Share).CallStatic(commomnSharing"));
	}
}
