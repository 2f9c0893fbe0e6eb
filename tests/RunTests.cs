/*
 * Plays whole runs through Play's scripted input and checks movement, the two control types, the
 * endless track and its pools. Track choice and control type are set around the start, because
 * each test starts the scene fresh.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void Run_RunsForwardSteersJumpsDashesSpeedsUpAndEndsInAFall()
	{
		Play.Start("UnicornGame");
		Play.Do("tap", "swipe", "click ClickManager PlayBtnMainMenuClick");
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Transform horse = Play.Horse.transform;
		Play.Do("wait 1");
		// At 40 a second the horse covers about 40 units in a second, and it stays at height 1.
		Assert.InRange(horse.position.z, 35f, 45f);
		Assert.Equal(1f, horse.position.y, 2);
		Assert.False(Play.Logged("PlayOneShot(dash)"));

		Play.Do("tilt 1", "wait 0.5");
		// Full tilt holds the horse at x 6, and the opposite tilt holds it at -6.
		Assert.Equal(6f, horse.position.x);
		Play.Do("tilt -1", "wait 0.5");
		Assert.Equal(-6f, horse.position.x);
		Play.Do("tilt 0");

		Play.Do("swipe", "wait 0.2");
		Assert.True(horse.position.y > 3f);
		Play.Do("wait 1");
		Assert.Equal(1f, horse.position.y, 2);

		Play.Do("tap");
		// A dash sets speed 110 for about a second, then speed returns to 40. A timeCounter of 200
		// raises the base speed to 42.
		Assert.Equal(110f, Play.Horse.speed);
		Play.Do("wait 1.1");
		Assert.Equal(40f, Play.Horse.speed);

		Play.Main.GetComponent<ScoreManager>().timeCounter = 200;
		Play.Do("wait 0.1");
		Assert.Equal(42f, Play.Horse.speed);

		Play.FallAfter(3000);
		Assert.True(horse.position.y < -50f);
		Assert.Equal(GameState.GameOver, Play.Main.gameState);
		Assert.True(Play.Active("GameOverHud"));
	}

	[Fact]
	public void ButtonControls_ShowOnlyDuringARunAndJumpAndDash()
	{
		Play.Start("UnicornGame", () => ControlType.CurrentControl = Controls.Button);
		// Button controls are hidden in the menu and shown during the run. They stay shown after
		// pause and resume, and hide once the control type is Touch.
		Assert.False(Play.Active("ButtonControls"));
		Play.Do("click ClickManager PlayBtnMainMenuClick", "wait 0.1");
		Assert.True(Play.Active("ButtonControls"));
		Play.Do("click GameManager JumpButtonClick", "wait 0.2");
		Assert.True(Play.Horse.transform.position.y > 3f);
		Play.Do("wait 1", "click GameManager DashButtonClick");
		Assert.Equal(110f, Play.Horse.speed);
		Play.Do("click ClickManager pauseBtnGameplayClick", "click ClickManager ResumeBtnGamePauseClick");
		Assert.True(Play.Active("ButtonControls"));

		ControlType.CurrentControl = Controls.Touch;
		Play.Do("wait 0.1");
		Assert.False(Play.Active("ButtonControls"));
	}

	[Fact]
	public void EndlessTrack_NewPiecesAheadPoolsReturnedAndTheCameraFollows()
	{
		Play.Run();
		CreateScript track = Play.Main.GetComponent<CreateScript>();
		Play.Do("tilt 1", "wait 12");
		float z = Play.Horse.transform.position.z;
		Assert.True(z > 400f);
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Assert.True(Play.Main.noOfPlatformsCreated >= 5);
		// platformNo stays 8 ahead of noOfPlatformsCreated: for example, 5 made gives 13.
		Assert.Equal(8 + Play.Main.noOfPlatformsCreated, track.platformNo);
		// Each active pooled obstacle, coin or power-up lies less than 150 units behind the horse.
		foreach (GameObject[] pool in new[] { Play.Pools.obstaclePool, Play.Pools.CoinsPool, Play.Pools.powerUpsPool })
			foreach (GameObject pooled in pool)
				Assert.True(!pooled.activeSelf || pooled.transform.position.z > z - 150f);
		Assert.Contains(Play.Pools.obstaclePool, o => o.activeSelf);
		Assert.Contains(Play.Pools.CoinsPool, o => o.activeSelf);

		Transform camera = GameObject.Find("CameraGo").transform;
		Assert.Equal(0f, camera.position.x);
		// The camera keeps x 0, sits 15 above the horse, and stays 5 to 10 units behind it.
		Assert.Equal(Play.Horse.transform.position.y + 15f, camera.position.y, 0);
		Assert.InRange(camera.position.z, z - 10f, z - 5f);
		Assert.Equal(0f, GameObject.Find("BackgroundLow").transform.position.x);
	}

	[Fact]
	public void EndlessTrack_ThePooledTrackLaysTheChainFromItsPoolsAndRunsOn()
	{
		// The variable is cleared right after the start, so later tests do not inherit the pooled
		// track.
		System.Environment.SetEnvironmentVariable("UNICORN_TRACK", "pooled");
		Play.Run();
		System.Environment.SetEnvironmentVariable("UNICORN_TRACK", null);
		PlatfomPoolingScript pooledTrack = Play.Get<PlatfomPoolingScript>("TrackPool");
		Assert.Equal(0, Play.Main.GetComponent<CreateScript>().platformNo);
		Assert.Equal(9 + Play.Main.noOfPlatformsCreated, pooledTrack.platformNo);
		// The other builder stays at 0 while the pooled one lays pieces back to back from z -5.
		// The ninth piece, index 8, starts at -5 + 8 × PieceLength.
		Assert.Equal(-5f + 8 * UnicornGameScene.PieceLength, pooledTrack.environment1[8].transform.position.z);
		Play.Do("tilt 1", "wait 20");
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Assert.Equal(1f, Play.Horse.transform.position.y, 2);
		Assert.True(Play.Main.noOfPlatformsCreated > 10);
		Assert.Equal(9 + Play.Main.noOfPlatformsCreated, pooledTrack.platformNo);
	}
}
