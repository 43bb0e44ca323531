// Awards, Game Center and posting a score, through the game's own code to the sign-in stand-ins.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Commands;

public class SocialTests
{
	public SocialTests()
	{
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// These sign-in flags and the recorded reports and posts are static, so each test clears
		// them.
		GameCenterBinding.m_SignedInAlias = null;
		GameCenterBinding.m_Reported.Clear();
		FacebookAndroid.m_SignedIn = TwitterAndroid.m_SignedIn = false;
		FacebookAndroid.m_Posts.Clear();
		TwitterAndroid.m_Posts.Clear();
		Scenes.Hook();
		Engine.LoadScene(Scenes.First, false);
	}

	static void PlayClassicUntilTheTimerEnds()
	{
		// One hop for 100 points, then 3600 frames for the timer to end the classic game.
		Run("wait 200", "click 240 160", "wait 40", "button OnPlayClassic", "button On8bit", "button OnPlay", "wait 150",
			"button StartGame", "swipe up", "wait 22", "wait 3600");
	}

	[Fact]
	public void PlayingSetsTheAwardFlagOnceAndTheEndOfTheGameReportsTheScore()
	{
		Run("signin gamecenter frog");
		PlayClassicUntilTheTimerEnds();
		Assert.True(ZGameStateManager.m_InstanceRef.m_ProfileData.ach_playedClassic);
		Assert.Contains("<ach_playedClassic>true<", File.ReadAllText(Application.persistentDataPath + "/profiles.xml"));
		// The award reached Game Center as this report string.
		Assert.Contains("GameCenter achievement Game_GreasyJoystick 0.001%", GameCenterBinding.m_Reported);
		// Reporting from the end screen sets the posted flag.
		Run("button ReportAch");
		Assert.True(ZGameStateManager.m_InstanceRef.m_ProfileData.ach_postedSN);
	}

	[Fact]
	public void TheScoreIsPostedOnlyWhenSignedIn()
	{
		PlayClassicUntilTheTimerEnds();
		Run("button OnFacebook", "button OnTwitter");
		// Not signed in, so neither button posts.
		Assert.Empty(FacebookAndroid.m_Posts);
		Assert.Empty(TwitterAndroid.m_Posts);
		Run("signin facebook", "signin twitter", "button OnFacebook", "button OnTwitter");
		// Facebook's text capitalises 'Points' and ends with '!'; Twitter's does neither.
		Assert.StartsWith("I just scored 100 Points playing Classic Mode!", Assert.Single(FacebookAndroid.m_Posts));
		Assert.StartsWith("I just scored 100 points playing Classic Mode", Assert.Single(TwitterAndroid.m_Posts));
		// After Logout, the Facebook button adds no post.
		ZSocialMediaManager.m_InstanceRef.Logout();
		Run("button OnFacebook");
		Assert.Single(FacebookAndroid.m_Posts);
	}

	[Fact]
	public void AFreakOutPostCountsTheRoundsSurvived()
	{
		// the example's crossing twice over reaches the first round's target
		int hops = Array.IndexOf(ClassicTests.Example, "# hop across the road, ride the logs, into a goal") + 1;
		// The lines after the heading up to, but not including, the next 'state' line.
		string[] crossing = ClassicTests.Example[hops..Array.IndexOf(ClassicTests.Example, "state", hops)];
		ModeTests.Choose("OnFreakOutMode");
		Run(crossing);
		Run(crossing);
		// StartGame begins the next round, which the timer ends within 3700 frames; the posts are
		// made after that.
		Run("wait 150", "button StartGame", "wait 3700", "signin facebook", "signin twitter", "button OnFacebook", "button OnTwitter");
		// One round survived, and both posts name Freakout Mode.
		Assert.Equal(1u, ZGameStateManager.m_InstanceRef.GetTotalRounds());
		Assert.StartsWith("I just scored 100 Points playing Freakout Mode!", Assert.Single(FacebookAndroid.m_Posts));
		Assert.StartsWith("I just scored 100 points playing Freakout Mode", Assert.Single(TwitterAndroid.m_Posts));
	}
}
