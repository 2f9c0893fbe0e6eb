/*
 * Puts pooled coins, power-ups and hazards in front of the running horse and checks their effect
 * on the run, score, wallet and HUD. Items come from the scene's pools through Play.Free and are
 * placed ahead with Play.Ahead.
 */
using UnityEngine;
using Xunit;

public class TrackItemTests
{
	[Fact]
	public void Coins_TouchedOrPulledByTheMagnetAreCountedAndReachTheWalletOnce()
	{
		Play.RunAside();
		GameObject coin = Play.Ahead(Play.Free(Play.Pools.CoinsPool), 10);
		Play.Do("wait 0.35");
		// A touched coin turns off, shows its particle effect and plays the coin sound within 0.35
		// s.
		Assert.False(coin.activeSelf);
		Assert.True(Play.Active("CoinPFX1"));
		Assert.True(Play.Logged("PlayOneShot(coin)"));

		// A coin placed with 0 as the third argument is missed without the magnet, and a coin
		// placed the same way is taken once the magnet is on.
		GameObject aside = Play.Ahead(Play.Free(Play.Pools.CoinsPool), 8, 0);
		Play.Do("wait 0.35");
		Assert.True(aside.activeSelf);
		Play.Main.playerState = PlayerState.Magnet;
		GameObject pulled = Play.Ahead(Play.Free(Play.Pools.CoinsPool), 8, 0);
		Play.Do("wait 0.35");
		Assert.False(pulled.activeSelf);

		Play.FallAfter(3000);
		int coins = int.Parse(GameObject.Find("CoinsLabel").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(coins >= 2);
		// The label's count, at least the two coins taken, is added to the starting 1000 once.
		// Restarting adds nothing more.
		Assert.Equal(1000 + coins, PlayerPrefs.GetInt("Coins"));
		Play.Do("click ClickManager RestartBtnClick");
		Assert.Equal(1000 + coins, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void PowerUps_BoostLastsItsLevelAndSmashesAndTheMultiplierShows()
	{
		Play.RunAside(() => PlayerPrefs.SetInt("BoostLevel", 1));
		GameObject boost = Play.Ahead(Play.Free(Play.Pools.powerUpsPool, "Boost"), 10);
		Play.Do("wait 0.4");
		Assert.False(boost.activeSelf);
		Assert.Equal(PlayerState.Boost, Play.Main.playerState);
		Assert.Equal(110f, Play.Horse.speed);
		// Boost at level 1 sets speed 110, a score multiplier of 2 and the BOOST sprite.
		Assert.Equal(2, Play.Main.GetComponent<ScoreManager>().scoreMultiplier);
		Assert.Equal("BOOST", Play.Get<UISprite>("PowerUpImage").spriteName);

		GameObject obstacle = Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Obstacle"), 15);
		GameObject shield = Play.Ahead(Play.Free(Play.Pools.powerUpsPool, "Shield"), 30);
		Play.Do("wait 0.5");
		// Under boost the obstacle breaks and the run goes on, while the shield stays active.
		Assert.False(obstacle.activeSelf);
		Assert.True(shield.activeSelf);
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);

		// A broken track's sides close under the boost.
		GameObject broken = (GameObject)Object.Instantiate(Play.Main.GetComponent<CreateScript>().environment[4], Play.Horse.transform.position + new Vector3(0, -1, 10), Quaternion.identity);
		broken.SetActiveRecursively(true);
		Assert.False(broken.transform.FindChild("SideCollider").gameObject.activeSelf);
		Play.Do("wait 0.3");
		Assert.True(broken.transform.FindChild("SideCollider").gameObject.activeSelf);

		// After the boost the speed is 40, the multiplier is 1 and the panel is hidden.
		Play.Do("wait 5.5");
		Assert.Equal(PlayerState.Ordinary, Play.Main.playerState);
		Assert.Equal(40f, Play.Horse.speed);
		Assert.Equal(1, Play.Main.GetComponent<ScoreManager>().scoreMultiplier);
		Assert.False(Play.Active("PowerupPanel"));

		Play.Ahead(Play.Free(Play.Pools.powerUpsPool, "Multiplier"), 10);
		Play.Do("wait 0.4");
		Assert.Equal("MULTIPLIER", Play.Get<UISprite>("PowerUpImage").spriteName);
		Assert.Equal("2X", Play.Label("MultiplierLabel"));
		Play.Do("wait 5");
		// The label shows 2X during the multiplier and 1X five seconds later.
		Assert.Equal("1X", Play.Label("MultiplierLabel"));
	}

	[Fact]
	public void PowerUps_AGongPlacesCoinsAndItsPatternAndABoostJumpThenFlies()
	{
		Play.RunAside();
		float z = Play.Horse.transform.position.z;
		Play.Ahead(Play.Pools.Gong, 10);
		Play.Do("wait 0.4");
		Assert.True(Play.Horse.gongState);
		// The gong sets gongState, places pattern 1 between 300 and 330 units ahead, and lifts
		// coins above height 10.
		Assert.True(Play.Pools.pattern[1].activeSelf);
		Assert.InRange(Play.Pools.pattern[1].transform.position.z, z + 300, z + 330);
		Assert.Contains(Play.Pools.CoinsPool, c => c.activeSelf && c.transform.position.y > 10f);

		GameObject pad = new GameObject("Pad");
		pad.tag = "BoostJump";
		SceneKit.Box(pad, Vector3.zero, new Vector3(14, 6, 2), true);
		// A box tagged BoostJump in the horse's path sends it above height 10. Once the flight is
		// over, gravity reads 70.
		pad.transform.position = Play.Horse.transform.position + new Vector3(6, 0, 10);
		Play.Do("wait 2");
		Assert.True(Play.Horse.isGong);
		Assert.True(Play.Horse.transform.position.y > 10f);
		Play.Do("wait 6.5");
		Assert.Equal(70f, Play.Horse.gravity);
	}

	[Fact]
	public void Hazards_ThornSparesAShieldBladeBreaksOnItFireKills()
	{
		Play.RunAside();
		Play.Main.playerState = PlayerState.Shield;
		GameObject thorn = Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Thorn"), 8);
		GameObject blade = Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Blade"), 20);
		Play.Do("wait 0.7");
		// With the shield, a thorn stays and does no harm while a blade breaks. Without the
		// shield, fire ends the run.
		Assert.True(thorn.activeSelf);
		Assert.False(blade.activeSelf);
		Assert.Equal(GameState.GameRunning, Play.Main.gameState);
		Play.Main.playerState = PlayerState.Ordinary;
		Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Fire"), 8);
		Play.Do("wait 0.5");
		Assert.Equal(GameState.GameOver, Play.Main.gameState);
	}

	[Fact]
	public void Obstacles_ADashSmashesThemAHitEndsTheRunAndShowsTheGameOverHud()
	{
		Play.RunAside(() => PlayerPrefs.SetInt("HighScore", 100000));
		Play.Do("tap");
		GameObject smashed = Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Obstacle"), 10);
		Play.Do("wait 0.2");
		Assert.False(smashed.activeSelf);
		Assert.True(Play.Active("ObstaclePFX"));
		// During a dash, an obstacle breaks with its particle effect and a camera shake.
		Assert.True(Object.FindObjectOfType<CameraFollow>().startCameraShake);

		Play.Do("wait 1.2");
		Play.Ahead(Play.Free(Play.Pools.obstaclePool, "Obstacle"), 10);
		Play.Do("wait 0.5");
		// After the dash, a hit ends the run and plays Death, and the game-over panel waits about
		// 1.4 s.
		Assert.Equal(GameState.GameOver, Play.Main.gameState);
		Assert.True(GameObject.Find("Horse animation 1").animation.IsPlaying("Death"));
		Assert.False(Play.Active("GameOverHud"));
		Play.Do("wait 1.4");
		Assert.True(Play.Active("GameOverHud"));
		Assert.Equal(Play.Main.GetComponent<ScoreManager>().GetFinalScores().ToString(), GameObject.Find("ScoreLabel").GetComponent<UnityEngine.UI.Text>().text);
		// The final score shows, the saved 100000 stays as the high score, and no continue panel
		// appears.
		Assert.Equal("100000", GameObject.Find("HighScoreText").GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Play.Active("ContinueGameHud"));
	}
}
