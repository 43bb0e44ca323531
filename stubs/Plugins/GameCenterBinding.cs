// Stand-in for the Game Center plug-in (GameCenterBinding), a sign-in service: it answers "not signed in"
// until the start signs a player in, and records each achievement reported so a run can print it.
using System.Collections.Generic;
using UnityEngine;

public static class GameCenterBinding
{
	// set by the start's sign-in command
	public static string m_SignedInAlias = null;
	public static List<string> m_Reported = new List<string>();

	public static bool isGameCenterAvailable()
	{
		return true;
	}

	public static bool isPlayerAuthenticated()
	{
		return m_SignedInAlias != null;
	}

	public static string playerAlias()
	{
		return m_SignedInAlias;
	}

	public static void reportAchievement(string id, float percentComplete)
	{
		if (!isPlayerAuthenticated())
			return;
		string report = "GameCenter achievement " + id + " " + percentComplete + "%";
		m_Reported.Add(report);
		Debug.Log(report);
	}

	public static void resetAchievements()
	{
		if (!isPlayerAuthenticated())
			return;
		m_Reported.Add("GameCenter achievements reset");
		Debug.Log("GameCenter achievements reset");
	}
}
