/*
 * Drives the Facebook log-in, leaderboard and share flows through typed commands, against a local
 * graph server that each test instance owns. The constructor points FACEBOOK_GRAPH_URL at that
 * server. Graph and Data let a test seed scores before the game's own calls and read back scores
 * and feed posts afterwards. PlayAndCrash brings a run to its end screen so that Share can be
 * typed.
 */
using System;
using System.Collections;
using System.Linq;
using Facebook;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class FacebookTests : CGameTest
{
	private CGraphServer m_clsGraph = new CGraphServer();

	public FacebookTests()
	{
		Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_URL", m_clsGraph.URL);
	}

	/// <summary>
	/// Sends a GET to the server with the path and query appended, and returns the raw JSON text.
	/// </summary>
	private string Graph(string strQuery)
	{
		return new CJSONWebRequest().Get(m_clsGraph.URL + strQuery, "");
	}

	/// <summary>
	/// Casts the answer to an object whose "data" member is a list, which is the shape the scores
	/// and feed queries return.
	/// </summary>
	private IList Data(string strQuery)
	{
		return (IList)((IDictionary)Facebook.MiniJSON.Json.Deserialize(Graph(strQuery)))["data"];
	}

	/// <summary>
	/// Waits past the start and forces Ledge1A to show in the first hall. It then leaves three
	/// seconds after the crash, so the end screen is up.
	/// </summary>
	private static void PlayAndCrash()
	{
		Type("Play");
		Frames(5.1f);
		Obstacle("Ledge1A");
		Type("wait 1.5");
		Frames(3);
	}

	[Fact]
	public void LogInSignsTheUserInAndRemovesTheButton()
	{
		Type("Facebook");

		Assert.True(CFacebook.IsLoggedIn);
		Assert.Equal("Runner", FB.AccessToken);
		Assert.Null(GameObject.Find("Facebook"));
		Assert.True(Find<EventSystem>("EventSystem").enabled);
	}

	[Fact]
	public void ACancelledOrFailedLogInLeavesTheButtonAndInput()
	{
		// A null user stands for a cancelled log-in and LogInError for a failed one. Both cases
		// must leave the button in place.
		IOSFacebook.User = null;
		Type("Facebook");
		IOSFacebook.User = "Runner";
		IOSFacebook.LogInError = "The Internet connection appears to be offline.";
		Type("Facebook");

		Assert.False(CFacebook.IsLoggedIn);
		Assert.NotNull(GameObject.Find("Facebook"));
		Assert.True(Find<EventSystem>("EventSystem").enabled);
	}

	[Fact]
	public void TheLeaderboardLogsInAndDrawsTheTopTenScores()
	{
		// Eleven players post scores of 10 to 110. The top ten run from Player11 with 110 down to
		// Player2 with 20, so Player1's 10 is dropped.
		for (int intPlayer = 1; intPlayer <= 11; intPlayer++)
			Graph("/me/scores?method=post&score=" + intPlayer * 10 + "&access_token=Player" + intPlayer);
		Type("Leaderboard", "wait 1.1");

		Assert.Equal(string.Join("\n", Enumerable.Range(2, 10).Reverse().Select(intPlayer => "Player" + intPlayer)), GUI.Labels[0]);
		Assert.Equal(string.Join("\n", Enumerable.Range(2, 10).Reverse().Select(intPlayer => intPlayer * 10)), GUI.Labels[1]);
	}

	[Fact]
	public void NoScoresAreDrawnWhenNotLoggedInOrWhenTheGraphAnswersAnError()
	{
		// When not logged in, the leaderboard draws nothing, even though a score is stored.
		Graph("/me/scores?method=post&score=5&access_token=Player1");
		IOSFacebook.User = null;
		Type("Leaderboard", "wait 1.1");
		Assert.Empty(GUI.Labels);

		IOSFacebook.User = "Runner";
		// The "/v0" path makes the graph answer an error. The game logs a NullReferenceException,
		// but the screen stays empty and Back still returns to Title.
		Environment.SetEnvironmentVariable("FACEBOOK_GRAPH_URL", m_clsGraph.URL + "/v0");
		Boot("");
		Type("Leaderboard", "wait 1.1");
		Assert.Contains("NullReferenceException: Object reference not set to an instance of an object.", Debug.Lines);
		Assert.Equal("", string.Join("", GUI.Labels).Trim());
		Type("Back");
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void ShareSendsAHigherScoreAndTheRunsFeedPost()
	{
		Type("Facebook");
		Variables.LevelStatistics.LightsCollected = 3;
		PlayAndCrash();
		Type("Share");

		// The expected 21 is the distance of 18 plus the 3 lights, the same sum as 8 plus 2 giving
		// 10 in the run tests.
		Assert.Equal(21L, ((IDictionary)Data("/me/scores?access_token=Runner")[0])["score"]);
		IDictionary objPost = (IDictionary)Data("/me/feed?access_token=Runner").Cast<object>().Single();
		Assert.Equal("I just scored 21! Achieving a distance of 18 with 3 lights collected in 6 seconds!", objPost["message"]);
		Assert.Equal("http://www.telvevex.com?Game=LR", objPost["link"]);
		Assert.Equal(new[] { "Collision", "Play" }, Audio.OneShots);
		Assert.NotNull(GameObject.Find("MenuOptions"));
		Assert.Null(GameObject.Find("Loading"));
		Assert.True(Find<EventSystem>("EventSystem").enabled);
		Assert.Null(GameObject.Find("Share"));
	}

	[Fact]
	public void ShareKeepsAHigherStoredScoreAndNeedsALogIn()
	{
		Type("Play");
		Assert.Null(GameObject.Find("Share"));

		// A stored 1000 is above the run's score, so Share keeps 1000 but still posts once to the
		// feed.
		Graph("/me/scores?method=post&score=1000&access_token=Runner");
		Boot("");
		Type("Facebook");
		PlayAndCrash();
		Type("Share");
		Assert.Equal(1000L, ((IDictionary)Data("/me/scores?access_token=Runner")[0])["score"]);
		Assert.Single(Data("/me/feed?access_token=Runner"));
	}
}
