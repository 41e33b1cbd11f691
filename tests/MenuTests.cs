/*
 * Plays the main menu, trophy room and storyboard scenes through Player and checks which objects
 * exist, which level is loaded and what the sounds print. Pages reports which help pages are open.
 * The help, web link and trophy tests also change the platform, the prefs file or a button's scale
 * between steps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menu, trophy room and storyboard jobs, run through their scenes.
public class MenuTests
{
	/// <summary>
	/// Gives the numbers of the open help pages joined together: "1" when only the first is open,
	/// "" when none is.
	/// </summary>
	static string Pages()
	{
		string shown = "";
		for (int i = 1; i <= 3; i++) if (GameObject.Find("HelpPage" + i)) shown += i;
		return shown;
	}

	[Fact]
	public void HelpPagesTurnWithinTheEndsAndCloseAndSoundOnlyWhenSwitchedOn()
	{
		// Pressing left on the first page keeps it there.
		string output = Player.Play("StinkyMainMenu", "click HelpBtn; click HelpLeftBtn");
		Assert.Equal("1", Pages());
		// Three presses to the right stop at the third page.
		output += Player.Run("touch HelpRightBtn; touch HelpRightBtn; touch HelpRightBtn");
		Assert.Equal("3", Pages());
		output += Player.Run("touch HelpCloseBtn");
		Assert.Equal("", Pages());
		Assert.DoesNotContain("[sound]", output);

		output = Player.Play("StinkyMainMenu", "send MenuGUIController AudioOn; click HelpBtn; click HelpRightBtn; click HelpCloseBtn; "
			+ "send MenuGUIController AudioOff; click HelpBtn");
		// Each command is followed by exactly one sound line until sound is switched off; \z makes
		// sure the last click prints nothing.
		Assert.Matches(@"AudioOn\n.+ plays MusicOn once\n> click HelpBtn\n.+ plays Click\d once\n> click HelpRightBtn\n.+ plays PageTurn once\n"
			+ @"> click HelpCloseBtn\n.+ plays Exit1 once\n> send MenuGUIController AudioOff\n.+ plays MusicOff once\n> click HelpBtn\n\z", output);
		// The switch is saved for the game's other sounds.
		Assert.Contains("SoundEnabled\ti\t0", File.ReadAllText(Engine.PrefsFile));
		Player.Run("send MenuGUIController AudioOn");
		Assert.Contains("SoundEnabled\ti\t1", File.ReadAllText(Engine.PrefsFile));
	}

	[Fact]
	public void ButtonsIgnoreTouchesOffPhones()
	{
		// On WindowsPlayer a touch does not open help.
		Player.Play("StinkyMainMenu", "touch HelpBtn", "WindowsPlayer");
		Assert.Equal("", Pages());
	}

	[Fact]
	public void WebLinkOpensItsAddressUnlessTheButtonIsEnlarged()
	{
		string opened = "[OpenURL] http://www.example.com/nom";
		Assert.Contains(opened, Player.Play("StinkyMainMenu", "click WebLinkBtn"));
		Transform button = GameObject.Find("WebLinkBtn").transform;
		button.localScale = new Vector3(0.24f, 0.24f, 1);
		Assert.Contains(opened, Player.Run("touch WebLinkBtn"));
		// A scale of 0.24 still opens the link; from 0.25 neither a click nor a touch does.
		button.localScale = new Vector3(0.25f, 0.25f, 1);
		Assert.DoesNotContain(opened, Player.Run("click WebLinkBtn; touch WebLinkBtn"));
	}

	[Fact]
	public void MenuFadesIntoTheTrophyRoomWhichTellsEarnedTrophiesAndGoesBackOnAndroid()
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, "SoundEnabled\ti\t1\nSKYTrophy\ti\t1\n");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		string output = Player.Play("StinkyMainMenu", "touch TrophyBtn; wait 0.1", null, false);
		Assert.Contains("plays Trophy once", output);
		Assert.InRange(GameObject.Find("BlackBack").guiTexture.color.a, 0.05f, 0.95f);
		output = Player.Run("wait 0.5");
		Assert.False(GameObject.Find("MenuGUIController"));
		Assert.Equal("StinkyTrophyRoom", Application.loadedLevelName);
		Assert.Contains("TrophyMusic plays TrophyMusic", output);

		// Splitting at "> show" leaves the text before the first show at index 0, so each show's
		// output is at the index of that show.
		string[] shows = Player.Run("touch SKYTrophy; show; touch DonutTrophy; show; touch TrophyBackBtn; show").Split("> show");
		Assert.Equal("Trophy earned!", Player.Shown(shows[1], "TrophyText"));
		Assert.Equal("Not earned yet", Player.Shown(shows[2], "TrophyText"));
		Assert.DoesNotContain("TrophyText", shows[3]);
		Player.Run("touch TrophyMainMenuBtn");
		Assert.True(GameObject.Find("MenuGUIController"));
		Assert.False(GameObject.Find("TrophyScreenContainer"));
	}

	[Fact]
	public void OnIPhoneTheTrophyRoomAndTheMenuAreLoadedLevels()
	{
		Player.Play("StinkyMainMenu", "click TrophyBtn; wait 0.6", "IPhonePlayer");
		Assert.True(GameObject.Find("TrophyScreenContainer"));
		Assert.False(GameObject.Find("HelpBtn"));
		Player.Run("touch TrophyMainMenuBtn");
		Assert.Equal("StinkyMainMenu", Application.loadedLevelName);
		Assert.True(GameObject.Find("HelpBtn"));
		Assert.False(GameObject.Find("TrophyScreenContainer"));
	}

	[Fact]
	public void StoryboardPlaysNineClipsIntoTheGameThenLaterSkipsToTheMenu()
	{
		Player.Play("Storyboard", "wait 0.3; fire; wait 0.2");
		Animation story = GameObject.Find("Storyboard").animation;
		Camera camera = GameObject.Find("StoryCamera").camera;
		int[] fieldOfView = { 35, 35, 35, 35, 80, 35, 80, 35, 35 };
		// Each clip runs about 1.03 seconds; after the ninth, StinkyMain is loaded.
		for (int i = 1; i <= 9; i++, Player.Run("wait 1.03"))
		{
			Assert.True(story.IsPlaying("story" + i), "story" + i);
			Assert.Equal(fieldOfView[i - 1], camera.fieldOfView);
		}
		Assert.False(GameObject.Find("Storyboard"));
		Assert.Equal("StinkyMain", Application.loadedLevelName);
		Assert.True(GameObject.Find("GameController"));

		Player.Play("Storyboard", "wait 0.6; fire; fire", null, false);
		// A second fire while the fade runs adds no second tween on BlackBack.
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(iTween)), tween => ((iTween)tween).name == "BlackBack");

		Player.Play("Storyboard", "wait 0.6; touch BlackBack; wait 0.4", null, false);
		Assert.False(GameObject.Find("Storyboard"));
		Assert.True(GameObject.Find("MenuGUIController"));
	}
}
