/*
 * Runs the first-play tutorial and its hint panels, then checks pausing by button, back key and
 * app pause, and the sound toggle. Tutorial steps advance as tutColliderEnter counts up, and each
 * step shows the hints for the current control type.
 */
using UnityEngine;
using Xunit;

public class TutorialAndPauseTests
{
	[Fact]
	public void Tutorial_TheFirstRunShowsEachHintAtItsColliderAndSavesTut()
	{
		Play.Run();
		Assert.True(Play.Active("BannerDisabler"));
		Play.Do("tilt 1");
		// Waits up to 10 s of game time for the first tutorial collider.
		for (int i = 0; i < 100 && Play.Main.tutColliderEnter == 0; i++)
			Play.Do("wait 0.1");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("TutCollider"));
		Assert.Equal("TAP TO DASH", Play.Main.tutLabel.text);
		// The hint's animation plays its tap sprite, then hides the hint at the clip's end.
		GameObject sprite = Play.Main.tapPanel.transform.FindChild("TapSprite").gameObject;
		// Set to frame 3, the animation is back at frame 0 within 0.2 s and the sprite still
		// shows.
		sprite.GetComponent<UISpriteAnimation>().frameIndex = 3;
		Play.Do("wait 0.2");
		Assert.True(sprite.activeInHierarchy);
		Assert.Equal(0, sprite.GetComponent<UISpriteAnimation>().frameIndex);
		Play.Do("wait 1.1");
		Assert.False(Play.Active("TapPanel"));
		Assert.False(sprite.activeSelf);
		Play.Do("wait 30");
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Assert.Equal(11, Play.Main.tutColliderEnter);
		Assert.Equal("TILT TO MOVE", Play.Main.tutLabel.text);
		// After about 30 s eleven steps have passed, Tut is saved as 1, and both the tutorial and
		// the banner blocker are off.
		Assert.Equal(1, PlayerPrefs.GetInt("Tut"));
		Assert.False(Play.Main.tutEnabled);
		Assert.False(Play.Active("BannerDisabler"));
		Play.FallAfter(0);
		Assert.True(Play.Active("GameOverHud"));
		foreach (string hint in new[] { "TapPanel", "TapPanelDash", "JumpArrow", "TapPanelJump", "TiltPanel" })
			Assert.False(Play.Active(hint));
	}

	[Fact]
	public void Tutorial_StepsShowTheHintsOfTheControlType()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("Tut", 1));
		Assert.False(Play.Main.tutEnabled);
		MainScript main = Play.Main;
		ControlType.CurrentControl = Controls.Touch;
		main.ShowTutText();
		Assert.Equal("TAP TO DASH", main.tutLabel.text);
		Assert.True(main.tapPanel.activeSelf);
		// With touch controls, the first step shows the tap hint but not the dash panel.
		Assert.False(main.tapPanelDash.activeSelf);
		ControlType.CurrentControl = Controls.Button;
		for (int i = 1; i < 5; i++)
			main.ShowTutText();
		// With buttons, five calls reach the jump step, which shows the dash and jump panels and
		// no arrow.
		Assert.Equal("PRESS TO JUMP", main.tutLabel.text);
		Assert.True(main.tapPanelDash.activeSelf);
		Assert.True(main.tapPanelJump.activeSelf);
		Assert.False(main.jumpArrow.activeSelf);
		for (int i = 5; i < 12; i++)
			main.ShowTutText();
		// Twelve calls in all leave the counter at 11 on the tilt step, whose panel hides after
		// about 3 s.
		Assert.Equal(11, main.tutColliderEnter);
		Assert.Equal("TILT TO MOVE", main.tutLabel.text);
		Assert.True(main.tiltPanel.activeSelf);
		Play.Do("wait 3.1");
		Assert.False(main.tiltPanel.activeSelf);
		Assert.False(Play.Active("TutBottomPanel"));
	}

	[Fact]
	public void Pause_TheButtonTheBackKeyAndTheAppPauseStopTimeResumeGoesOn()
	{
		Play.RunAside();
		Play.Do("click ClickManager pauseBtnGameplayClick");
		Assert.Equal(GameState.GamePause, Play.Main.gameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Active("GamePauseHud"));
		Assert.False(Play.Active("GamePlayHud"));
		float z = Play.Horse.transform.position.z;
		Play.Do("wait 1");
		// With a time scale of 0 the horse stays put for a second. Half a second after resume, at
		// 40 a second, it has moved over 15.
		Assert.Equal(z, Play.Horse.transform.position.z);
		Play.Do("click ClickManager ResumeBtnGamePauseClick", "wait 0.5");
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Assert.True(Play.Horse.transform.position.z > z + 15);

		Play.Do("key escape");
		Assert.Equal(GameState.GamePause, Play.Main.gameState);
		Play.Do("click ClickManager ResumeBtnGamePauseClick", "pause");
		// An app pause during the run pauses the game, and the app resuming keeps the pause panel.
		Assert.Equal(GameState.GamePause, Play.Main.gameState);
		Play.Do("resume");
		Assert.True(Play.Active("GamePauseHud"));

		Play.Do("click ClickManager ResumeBtnGamePauseClick");
		Play.FallAfter(3000);
		Play.Do("click ClickManager pauseBtnGameplayClick", "pause");
		Assert.Equal(GameState.GameOver, Play.Main.gameState);
		Assert.Equal(1f, Time.timeScale);
		// After game over, neither the pause button nor an app pause changes the state or the time
		// scale.
		Assert.False(Play.Active("GamePauseHud"));
	}

	[Fact]
	public void Sound_TheSavedStateAndTheButtonMuteOrUnmuteTheGamesSounds()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("Sound", 1));
		ClickManager click = Object.FindObjectOfType<ClickManager>();
		Assert.True(Play.Active("MuteButton"));
		Assert.Equal("MUTE_PAUSE", click.soundSpriteGamePause.spriteName);
		Play.Do("click ClickManager PlayBtnMainMenuClick", "tap");
		// Sound 1 means muted: the mute button shows and the dash sound plays muted.
		Assert.True(Play.Logged("AudioSource.PlayOneShot(dash) muted"));

		Play.Do("click ClickManager pauseBtnGameplayClick", "click ClickManager SoundBtnClick", "click ClickManager ResumeBtnGamePauseClick");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.False(click.muteButton.activeSelf);
		Assert.Equal("SOUND_PAUSE", click.soundSpriteGamePause.spriteName);
		// Clicking sound saves 0, hides the mute button and sets volume 1. Clicking it again saves
		// 1 and mutes.
		Assert.Equal(1f, NGUITools.soundVolume);
		EngineHost.log.Clear();
		Play.Do("wait 1", "tap");
		Assert.True(Play.Logged("AudioSource.PlayOneShot(dash)"));
		Assert.False(Play.Logged("muted"));

		Play.Do("click ClickManager SoundBtnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(click.audioSource.mute);
		Assert.Equal(0f, NGUITools.soundVolume);
	}
}
