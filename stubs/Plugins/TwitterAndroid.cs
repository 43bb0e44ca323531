// Stand-in for the Twitter Android plug-in (TwitterAndroid, TwitterAndroidManager,
// TwitterAndroidEventListener), a sign-in service: not logged in until the start signs in, the login
// dialog only tells of itself, and each post is recorded so a run can print it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TwitterAndroid
{
	// set by the start's sign-in command
	public static bool m_SignedIn = false;
	public static List<string> m_Posts = new List<string>();

	public static void init(string consumerKey, string consumerSecret)
	{
	}

	public static bool isLoggedIn()
	{
		return m_SignedIn;
	}

	public static void showLoginDialog()
	{
		TwitterAndroidManager.Raise("login dialog shown, not signed in");
	}

	public static void postUpdate(string message)
	{
		if (!m_SignedIn)
			return;
		m_Posts.Add(message);
		TwitterAndroidManager.Raise("posted \"" + message + "\"");
	}

	public static void logout()
	{
		m_SignedIn = false;
		TwitterAndroidManager.Raise("logged out");
	}
}

public class TwitterAndroidManager
{
	public static event Action<string> m_Event;

	public static void Raise(string what)
	{
		if (m_Event != null)
			m_Event(what);
	}
}

public class TwitterAndroidEventListener
{
	public void OnEnable()
	{
		TwitterAndroidManager.m_Event += OnEvent;
	}

	public void OnDisable()
	{
		TwitterAndroidManager.m_Event -= OnEvent;
	}

	void OnEvent(string what)
	{
		Debug.Log("Twitter: " + what);
	}
}
