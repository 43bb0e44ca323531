// The start and the menus, run as the start runs them: scenes by name, frames, menu buttons.
using System.IO;
using UnityEngine;
using Xunit;
using static Commands;

public class MenuTests
{
	/// <summary>
	/// Unlike the other test classes, this constructor loads no scene: each test loads the scene it
	/// starts from.
	/// </summary>
	public MenuTests()
	{
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Scenes.Hook();
	}

	/// <summary>
	/// Sends the message to every scene object whether or not a button for it is shown, unlike the
	/// button command. It then runs 20 frames so the menu can react.
	/// </summary>
	static void Press(string button)
	{
		foreach (GameObject go in Engine.SceneObjects()) go.SendMessage(button, SendMessageOptions.DontRequireReceiver);
		Frames(20);
	}

	[Fact]
	public void TitleCardsThenAClickLeadToTheMainMenuWithAProfile()
	{
		Engine.LoadScene(Scenes.First, false);
		// 200 frames cover the title cards. Then one frame with the mouse down and one release
		// count as the click.
		Frames(200);
		Input.SetMouse(0, true); Frames(1);
		Input.SetMouse(0, false); Frames(40);
		Assert.Equal("PR_MainMenu", Application.loadedLevelName);
		Assert.True(File.Exists(Application.persistentDataPath + "/profiles.xml"));
	}

	[Fact]
	public void ClassicModeAndALevelLoadThatLevelThroughTheLoadingScenes()
	{
		Engine.LoadScene("PR_MainMenu", false);
		Frames(2);
		Press("OnPlayClassic");
		Press("On8bit");
		Press("OnPlay");
		// 120 frames carry the game through the loading scenes to the level.
		Frames(120);
		Assert.Equal(ZGameStateManager.GameMode.HI_SCORE, ZGameStateManager.m_InstanceRef.GetGameMode());
		Assert.Equal("PR_8bit_01", Application.loadedLevelName);
	}

	// the message of the code menu's button for a key: onUp ... onA
	static string CodeButton(Mobile_EnterCode.KCode k) { return "on" + k.ToString().Substring(0, 1) + k.ToString().Substring(1).ToLower(); }

	[Fact]
	public void AButtonIsPressedOnlyWhereShownSoALockedLevelWaitsForTheCode()
	{
		Engine.LoadScene(Scenes.First, false);
		// These go through the button command, which only presses shown buttons, so a press on a
		// screen without that button does nothing. Contra stays locked and the main menu stays
		// loaded.
		Run("wait 200", "click 240 160", "wait 40", "button onA", "button OnPlay", "button OnPlayClassic", "button OnContra", "button OnPlay", "wait 150");
		Assert.Equal("PR_MainMenu", Application.loadedLevelName);
		// No wrong-code message shows that the early onA never reached the code menu.
		Assert.NotEqual("Incorrect Code. Please retry!", Shown("Message"));
		Run("wait 20", "button OnBackButtonPressed", "wait 20", "button OnOptionButtonPressed", "wait 20", "button ShowCodeMenu");
		// The whole unlock sequence, entered on the code menu while it is shown.
		foreach (Mobile_EnterCode.KCode k in Scenes.UnlockCode) Run("button " + CodeButton(k));
		Run("wait 20", "button OnBackButtonPressed", "wait 20", "button OnBackButtonPressed", "wait 20", "button OnPlayClassic", "button OnContra", "button OnPlay", "wait 150");
		Assert.Equal("PR_Contra_01", Application.loadedLevelName);
	}

	[Fact]
	public void TheDebugObjectShowsTheFrameRate()
	{
		Engine.LoadScene("PR_MainMenu", false);
		Frames(20);
		// Each engine frame is a fixed step, so the counter reads exactly 30.
		Assert.Equal("30.00 FPS", Shown("DebugObject"));
	}

	[Fact]
	public void EnterCodeStartsOverOnAWrongPressAndUnlocksOnTheWholeSequence()
	{
		Engine.LoadScene("PR_MainMenu", false);
		Frames(2);
		Mobile_EnterCode code = (Mobile_EnterCode)Object.FindObjectOfType(typeof(Mobile_EnterCode));
		// Locked first, so the unlock below comes from the code and not from a saved profile.
		ZGameStateManager.m_InstanceRef.m_ProfileData.Unlocked_Contra = false;
		Press("onUp");
		// onUp then onA is not the sequence, so the menu shows its retry message.
		Press("onA");
		Assert.Equal("Incorrect Code. Please retry!", code.Msg.text);
		foreach (Mobile_EnterCode.KCode k in Scenes.UnlockCode) Press(CodeButton(k));
		Assert.True(ZGameStateManager.m_InstanceRef.m_ProfileData.Unlocked_Contra);
		// The unlock is also written to profiles.xml.
		Assert.Contains("Unlocked_Contra>true", File.ReadAllText(Application.persistentDataPath + "/profiles.xml"));
	}

	[Fact]
	public void MusicVolumeStepsWithinItsBoundsAndIsKeptInTheProfile()
	{
		Engine.LoadScene("PR_MainMenu", false);
		Frames(2);
		// Twelve steps down reach the lower bound, which lies somewhere in [0, 0.11].
		for (int i = 0; i < 12; i++) Press("OnMusicVolLeft");
		float low = ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume;
		Assert.InRange(low, 0.0f, 0.11f);
		Press("OnMusicVolRight");
		// One step up adds about 0.1, and the audio manager's music volume follows the profile to
		// 3 decimals.
		Assert.InRange(ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume, low + 0.09f, low + 0.11f);
		Assert.Equal(ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume, ZAudioManager.m_InstanceRef.m_GlobalMusicVolume, 3);
	}

	internal static string Shown(string name)
	{
		// Names are matched by prefix, so clones such as 'RoundEndText(Clone)' are found. The
		// first match in FindObjectsOfType order wins, and null means no such text exists.
		foreach (TextMesh text in Object.FindObjectsOfType(typeof(TextMesh))) if (text.name.StartsWith(name)) return text.text;
		return null;
	}

	[Fact]
	public void HowToPlayCardsTurnWithSwipesAndMenuTextIsInTheSetLanguage()
	{
		Engine.LoadScene(Scenes.First, false);
		Engine.LoadScene("PR_MainMenu", false);
		Frames(2);
		Assert.Equal("Play", Shown("PlayLabel"));
		Program.Run(new[] { "button", "OnHowToPlay" });
		Frames(5);
		Assert.Equal("How to play 1", Shown("HowToPlayCard"));
		// A swipe right turns card 1 to card 2; two swipes left from card 2 end on card 3.
		Program.Run(new[] { "swipe", "right" });
		Assert.Equal("How to play 2", Shown("HowToPlayCard"));
		Program.Run(new[] { "swipe", "left" });
		Program.Run(new[] { "swipe", "left" });
		Assert.Equal("How to play 3", Shown("HowToPlayCard"));
	}

	[Fact]
	public void CreditsGoBackToTheMainMenuByBackOrAtTheEndOfTheRollAlsoAfterABattle()
	{
		Engine.LoadScene("PR_MainMenu", false);
		Frames(2);
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.BATTLE); // the mode of the last game stays
		Press("OnCredits");
		Frames(130);
		Assert.Equal("Credits", Application.loadedLevelName);
		Assert.Contains(Shown("CreditText(Clone)"), ZCreditsStrings.m_CreditsStrings);
		Run("button OnMainMenu", "wait 40", "button OnCredits", "wait 130"); // Back, and the main menu's Credits again
		Assert.Equal("Credits", Application.loadedLevelName);
		// No Back this time: 300 frames let the roll finish and return to the main menu on its
		// own.
		Frames(300);
		Assert.Equal("PR_MainMenu", Application.loadedLevelName);
	}
}

// the start's own ways in, for every test class: fixed-step frames, and commands as typed
static class Commands
{
	/// <summary>
	/// Each Engine.Frame call is one fixed-step frame.
	/// </summary>
	internal static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	/// <summary>
	/// Splits on single spaces only, unlike Program.Main, so a double space yields an empty word.
	/// </summary>
	internal static void Run(params string[] lines) { foreach (string line in lines) Program.Run(line.Split(' ')); }
}
