/*
 * Runs the leaderboard screens against a score server hosted in this process. ScoreServerFixture
 * starts that server, seeds it with posted scores and points UNICORN_WWW_PROXY at it, so the
 * game's WWW requests reach it. xUnit disposes the fixture after each test, which clears the
 * variable and stops the server. The tests play the name entry, the posting and top-five listing,
 * the offline failure panel and a list without the player's row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// The score server stand-in, started in this process on a free loopback port, as the game's proxy.
public class ScoreServerFixture : IDisposable
{
	public readonly WebApplication App;
	public readonly string Url;

	public ScoreServerFixture()
	{
		// Port 0 lets the OS choose a free port, so the real address can only be read back from
		// App.Urls after the server has started.
		App = ScoreServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
		App.StartAsync().GetAwaiter().GetResult();
		Url = App.Urls.First();
		// WWW's Client reads this variable on every request and rebuilds its HttpClient when the
		// value changes, so the next game request goes through this server.
		Environment.SetEnvironmentVariable("UNICORN_WWW_PROXY", Url);
	}

	public void Post(string uid, int score, string name)
	{
		// Seeds a score by posting the fields uid, score and name straight to the server's
		// postScore path, without the game.
		Dictionary<string, string> form = new Dictionary<string, string> { { "uid", uid }, { "score", score.ToString() }, { "name", name } };
		using (HttpClient client = new HttpClient())
			client.PostAsync(Url + "/HighScore/unicorn/postScore.php", new FormUrlEncodedContent(form)).GetAwaiter().GetResult();
	}

	public void Dispose()
	{
		// Clearing the variable first makes WWW build a direct client on its next request instead
		// of keeping the stopped server as its proxy.
		Environment.SetEnvironmentVariable("UNICORN_WWW_PROXY", null);
		App.StopAsync().GetAwaiter().GetResult();
	}
}

// Each test starts its own score server.
public class LeaderboardTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new class instance for every test, so this initialiser gives each test an
	/// empty server, and Dispose stops it.
	/// </summary>
	readonly ScoreServerFixture server = new ScoreServerFixture();

	public void Dispose()
	{
		server.Dispose();
	}

	/// <summary>
	/// Walks Row&lt;n&gt;/&lt;field&gt; by direct child names under the screen; a missing level
	/// throws instead of failing an assertion.
	/// </summary>
	static UILabel Row(string screen, int row, string field)
	{
		return GameObject.Find(screen).transform.FindChild("Row" + row).FindChild(field).GetComponent<UILabel>();
	}

	[Fact]
	public void Leaderboard_AsksANamePostsTheBestAndShowsTheTopFive()
	{
		server.Post("zoe", 100000, "Zoe");
		server.Post("max", 90000, "Max");
		server.Post("bob", 1, "Bob");
		// The game-over screen saves the new best before the name is given.
		Play.RunAside();
		// A 200-metre run sets a new best on the empty prefs, and the game-over screen saves it
		// before any name exists.
		Play.FallAfter(200);
		Play.Do("click ClickManager HighscoreBtnMainMenuClick");
		Assert.True(Play.Active("EnterYourNameHud"));
		Assert.False(Play.Active("GlobalLeaderBoardHud"));
		Assert.False(Play.Active("ConnectionFailure"));
		// Submitting an empty name keeps the name screen and leaves the name flag at 0.
		Play.Do("click HighscoreHud SubButtonClicked", "type PlayerName", "click HighscoreHud SubButtonClicked");
		Assert.True(Play.Active("EnterYourNameHud"));
		Assert.Equal(0, PlayerPrefs.GetInt("name"));

		// The long name is stored whole in username, but the list shows its first 14 characters
		// plus "..", giving "Alexandra The ..".
		Play.Do("type PlayerName Alexandra The Great", "click HighscoreHud SubButtonClicked");
		Assert.Equal("Alexandra The Great", PlayerPrefs.GetString("username"));
		Assert.True(Play.Active("GlobalLeaderBoardHud"));
		Assert.True(Play.Active("LoadingSpriteNew"));
		int best = PlayerPrefs.GetInt("HighScoreNew");
		Assert.True(best > 50);
		// Three seconds let the post and the fetch answer; the loading sprite must be gone
		// afterwards.
		Play.Do("wait 3");
		Assert.False(Play.Active("LoadingSpriteNew"));
		Assert.Equal(new[] { "#1", "#2", "#3", "#4" }, Enumerable.Range(1, 4).Select(r => Row("GlobalLeaderBoardHud", r, "Rank").text));
		// Sorting by score, 100000, 90000, the player's best (over 50) and 1 puts the player
		// third, and only that row's name turns yellow.
		Assert.Equal(new[] { "Zoe", "Max", "Alexandra The ..", "Bob" }, Enumerable.Range(1, 4).Select(r => Row("GlobalLeaderBoardHud", r, "Name").text));
		Assert.Equal(best.ToString(), Row("GlobalLeaderBoardHud", 3, "Score").text);
		Assert.Equal(Color.yellow, Row("GlobalLeaderBoardHud", 3, "Name").color);
		Assert.Equal(Color.white, Row("GlobalLeaderBoardHud", 2, "Name").color);

		Play.Do("click HighscoreHud HomeBtnClick", "wait 0.1");
		Assert.Equal("UnicornGame", Application.loadedLevelName);
		Assert.True(Play.Active("MainMenuHud"));
	}

	[Fact]
	public void Leaderboard_WithoutAConnectionOnlyTheFailurePanelShows()
	{
		Play.Start("UnicornGame");
		Play.Do("offline", "click ClickManager HighscoreBtnMainMenuClick");
		Assert.True(Play.Active("ConnectionFailure"));
		Assert.False(Play.Active("EnterYourNameHud"));
		Assert.False(Play.Active("GlobalLeaderBoardHud"));
		Assert.False(Play.Active("LoadingSpriteNew"));
	}

	[Fact]
	public void Leaderboard_WithoutTheOwnRowInTheTopFiveNoRowIsMarked()
	{
		// Six scores from 200000 to 200005 fill the list from Top5 down to Top1, so the player,
		// who has posted nothing, falls outside the top five.
		for (int i = 0; i < 6; i++)
			server.Post("top" + i, 200000 + i, "Top" + i);
		// Setting name and username skips the name screen, and the fetch is started directly on
		// the GlobalHighScore object.
		Play.Start("UnicornGame", () => { PlayerPrefs.SetInt("name", 1); PlayerPrefs.SetString("username", "Me"); });
		Play.Do("click GlobalHighScore GetGlobalUserDataVal", "wait 3");
		GlobalHighScoreDataScript global = Play.Get<GlobalHighScoreDataScript>("GlobalHighScore");
		Assert.Equal("Top5", global.nameLabels[0].text);
		Assert.Equal("#5", global.rankLabels[4].text);
		Assert.Equal(Color.white, global.nameLabels[1].color);
		Assert.Equal(Color.white, global.nameLabels[0].color);
		Assert.False(global.loadingSprite.activeSelf);
	}
}
