// The menu, trophy room and storyboard scenes.
using UnityEngine;

public static partial class Scenes
{
	// The trophy flags TrophyTrackerScript saves; TrophiesOnTouch presses the flag of its object's name.
	static readonly string[] Trophies = { "SKYTrophy", "CAVE1Trophy", "CAVE2Trophy", "CAVE3Trophy", "CITY1Trophy", "CITY2Trophy",
		"CITY3Trophy", "HECK1Trophy", "HECK2Trophy", "HOMETrophy", "DonutTrophy", "PieTrophy", "CakeTrophy", "PepperTrophy",
		"HealthTrophy", "LightningTrophy", "FireballTrophy" };

	// A black full-screen cover, seen through to the given alpha.
	static GameObject Cover(string name, float alpha, Transform parent = null)
	{
		// Cover is built on Button so it gets a GUITexture, and it is centred on the viewport's
		// middle so the inset below can reach every edge.
		GameObject cover = Button(name, 0.5f, 0.5f, parent);
		cover.guiTexture.color = new Color(0, 0, 0, alpha);
		// The inset is measured from the centre, so the screen rect spans the whole screen: with
		// 1024 by 768, x is 0.5 × 1024 − 512 = 0, y is 0.5 × 768 − 384 = 0, and the size is 1024
		// by 768.
		cover.guiTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		return cover;
	}

	static void MainMenu()
	{
		GameObject menu = Make("MenuGUIController");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.m_sWebAddress = "http://www.example.com/nom";
		script.m_go_HelpPages = new GameObject[3];
		// Three help pages, named HelpPage1 to HelpPage3, sit under the menu at the origin and
		// start inactive; the length of this array sets how many are made.
		for (int i = 0; i < script.m_go_HelpPages.Length; i++) (script.m_go_HelpPages[i] = Make("HelpPage" + (i + 1), 0, 0, menu.transform)).active = false;
		(script.m_go_BlackBack = Cover("BlackBack", 0, menu.transform)).active = false;
		menu.AddComponent<AudioSource>();
		MainMenuAudioManager audio = menu.AddComponent<MainMenuAudioManager>();
		audio.sfxSwoosh = Clip("Swoosh");
		audio.sfxMusicOn = Clip("MusicOn");
		audio.sfxMusicOff = Clip("MusicOff");
		audio.sfxPageTurn = Clip("PageTurn");
		audio.sfxTrophy = Clip("Trophy");
		audio.sfxClicks = new[] { Clip("Click1"), Clip("Click2") };
		audio.sfxExits = new[] { Clip("Exit1") };

		// Each button's handler gets the menu object, which carries MainMenuScript and the audio
		// manager. The three main buttons sit along y 0.2, and the three help-page buttons along y
		// 0.8.
		Button("HelpBtn", 0.2f, 0.2f).AddComponent<HelpBtnHandler>().MenuGUIController = menu;
		Button("TrophyBtn", 0.5f, 0.2f).AddComponent<TrophyGoToFromMain>().MenuGUIController = menu;
		GameObject web = Button("WebLinkBtn", 0.8f, 0.2f);
		web.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		web.AddComponent<WebLinkHandler>().MenuGUIController = menu;
		Button("HelpLeftBtn", 0.2f, 0.8f).AddComponent<HelpMenuLeftBtnHandler>().MenuGUIController = menu;
		Button("HelpCloseBtn", 0.5f, 0.8f).AddComponent<HelpMenuCloseBtnHandler>().MenuGUIController = menu;
		Button("HelpRightBtn", 0.8f, 0.8f).AddComponent<HelpMenuRightBtnHandler>().MenuGUIController = menu;
		// The camera made here carries the MainCamera tag, which Camera.main looks for.
		MainCamera();
	}

	static void TrophyRoom()
	{
		GameObject container = Make("TrophyScreenContainer");
		GUIText text = Text("TrophyText", 0.5f, 0.3f, container.transform);
		// The trophy text starts hidden and is handed to TrophyMenuScript.
		text.gameObject.active = false;
		container.AddComponent<TrophyMenuScript>().m_TrophyText = text;
		// Buttons are named after the flags and laid out six to a row, left to right, then down.
		// For i = 13 the column is 13 % 6 = 1 and the row is 13 / 6 = 2, which places it at x =
		// 0.25, y = 0.5. The 17 flags fill three rows, and the last row holds five.
		for (int i = 0; i < Trophies.Length; i++) Button(Trophies[i], 0.1f + 0.15f * (i % 6), 0.8f - 0.15f * (i / 6)).AddComponent<TrophiesOnTouch>();
		Button("TrophyBackBtn", 0.1f, 0.1f).AddComponent<TrophyBackButton>();
		Button("TrophyMainMenuBtn", 0.9f, 0.1f).AddComponent<TrophyMainMenuButton>();
		GameObject music = Make("TrophyMusic");
		music.AddComponent<AudioSource>().clip = Clip("TrophyMusic");
		music.AddComponent<TrophyMusicScript>();
		GameObject stats = Make("TrophyStats");
		TrophyTrackerScript tracker = stats.AddComponent<TrophyTrackerScript>();
		(tracker.m_go_TrophyGUITexture = Button("TrophyBanner", 0.5f, 0, stats.transform).guiTexture).gameObject.active = false;
		(tracker.m_go_TrophyGUIText = Text("TrophyBannerText", 0.5f, 0, stats.transform)).gameObject.active = false;
		MainCamera();
	}

	// Each panel's clip is as long as the speed TestStoryboardScript plays it at, so each lasts a second.
	static readonly float[] StoryLengths = { 1.3f, 1.4f, 1.3f, 3, 1.4f, 1.3f, 1.3f, 1.3f, 1 };

	static void Storyboard()
	{
		GameObject story = Make("Storyboard");
		Animation anim = story.AddComponent<Animation>();
		for (int i = 0; i < StoryLengths.Length; i++)
		{
			// Clips are named story1 to story9 and take their lengths from StoryLengths, so they
			// stay in step with that table's order.
			AnimationClip clip = new AnimationClip { name = "story" + (i + 1), length = StoryLengths[i] };
			anim.AddClip(clip, clip.name);
			// The first clip is made the default, so the Animation's automatic play starts story1.
			if (i == 0) anim.clip = clip;
		}
		TestStoryboardScript script = story.AddComponent<TestStoryboardScript>();
		// Unlike the menu's cover, this one is fully opaque, has no parent and starts active.
		script.m_go_BlackBack = Cover("BlackBack", 1);
		(script.m_go_Camera = Make("StoryCamera")).AddComponent<Camera>();
		(script.m_go_CameraUI = Make("CameraUI")).AddComponent<CutsceneCamController>();
	}
}
