// Stand-in for the Facebook Android plug-in (FacebookAndroid, FacebookAndroidManager,
// FacebookAndroidEventListener), a sign-in service: no session until the start signs in, the login
// dialog only tells of itself, and each post is recorded so a run can print it.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FacebookAndroid
{
	// set by the start's sign-in command
	public static bool m_SignedIn = false;
	public static List<string> m_Posts = new List<string>();

	public static void init(string appId)
	{
	}

	public static bool isSessionValid()
	{
		return m_SignedIn;
	}

	public static void showLoginDialog()
	{
		FacebookAndroidManager.Raise("login dialog shown, not signed in");
	}

	public static string getSessionToken()
	{
		return m_SignedIn ? "session" : "";
	}

	public static void showPostMessageDialogWithOptions(string link, string title, string image, string message)
	{
		if (!m_SignedIn)
			return;
		m_Posts.Add(message);
		FacebookAndroidManager.Raise("posted \"" + message + "\" (" + title + ", " + link + ")");
	}

	public static void logout()
	{
		m_SignedIn = false;
		FacebookAndroidManager.Raise("logged out");
	}
}

public class FacebookAndroidManager
{
	public static event Action<string> m_Event;

	public static void Raise(string what)
	{
		if (m_Event != null)
			m_Event(what);
	}
}

public class FacebookAndroidEventListener
{
	public void OnEnable()
	{
		FacebookAndroidManager.m_Event += OnEvent;
	}

	public void OnDisable()
	{
		FacebookAndroidManager.m_Event -= OnEvent;
	}

	void OnEvent(string what)
	{
		Debug.Log("Facebook: " + what);
	}
}
