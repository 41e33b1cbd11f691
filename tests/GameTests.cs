/*
 * Drives the StinkyMain scene through Player with console commands, then checks the printed show
 * output, the live scene objects and the saved prefs file. Game seeds a prefs file and gets each
 * test past the how-to dialog and the countdown into the first group. Hits builds repeated hit
 * commands. Each test continues the scene that Play left running through Run, so its steps happen
 * in the order written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, run through the StinkyMain scene.
public class GameTests
{
	// Starts a game with these saved prefs: past the how-to dialog and the countdown.
	static string Game(string prefs, string commands)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		// The first wait lets the pools fill; the 3.2 seconds after the click cover the countdown,
		// which still shows one second in and is gone 2.1 seconds later.
		return Player.Play("StinkyMain", "wait 0.1; click HowToPlay; wait 3.2; " + commands, null, false);
	}

	/// <summary>
	/// Hits("Enemy", 2) gives "hit Stinky Enemy; hit Stinky Enemy", which Play and Run split back
	/// into two commands.
	/// </summary>
	static string Hits(string prefab, int count) { return string.Join("; ", Enumerable.Repeat("hit Stinky " + prefab, count)); }
	static T Script<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static int ActiveGroup { get { return Script<GroupManagerScript>("GameController").m_iActiveGroup; } }
	static string Prefs { get { return File.ReadAllText(Engine.PrefsFile); } }

	[Fact]
	public void PoolsFillThenTheHowToDialogThenTheCountdownStartsTheFirstGroup()
	{
		Player.Play("StinkyMain", "wait 0.1");
		foreach (string pooled in new[] { "Bird(Clone)", "Bat(Clone)", "Beetle(Clone)" })
			Assert.Equal(2, Engine.SceneObjects().Count(go => go.name == pooled && go.transform.position.z == -500));
		Assert.True(GameObject.Find("HowToPlay"));
		Assert.False(GameObject.Find("Countdown"));
		Transform level = GameObject.Find("Group1_level1").transform;
		string output = Player.Run("wait 1; click HowToPlay; wait 1; show");
		Assert.False(GameObject.Find("HowToPlay"));
		Assert.Equal("2", Player.Shown(output, "Countdown"));
		Assert.Equal(0, level.position.z);
		Player.Run("wait 2.1");
		Assert.False(GameObject.Find("Countdown"));
		float z = level.position.z;
		Player.Run("wait 1");
		// Once the countdown ends, the level moves 2 units along z per second of game time.
		Assert.Equal(z + 2, level.position.z, 0.01f);
	}

	[Fact]
	public void CollectsScoreTimesTheMultiplierFillTheFartBarAndCountForTrophies()
	{
		// The saved tally starts at 98, so three donuts are enough for the trophy text to show.
		string output = Game("TDC\ti\t98\n", Hits("Points1_DonutReal", 3) + "; wait 0.1; show");
		Assert.Equal("30", Player.Shown(output, "ScoreController"));
		Assert.Equal("2x", Player.Shown(output, "Bonus"));
		Assert.Equal("Dough-NUT!", Player.Shown(output, "TrophyText"));
		Assert.True(GameObject.Find("FartBar2"));
		StinkyColor fart = Script<StinkyColor>("StinkyFart");
		Assert.Equal(fart.m_FartColors[0], fart.renderer.material.color);

		output = Player.Run(Hits("Points1_DonutReal", 3) + "; hit Stinky Points2_PieReal; hit Stinky Points3_CakeToon; wait 0.1; show");
		Assert.Equal("3x", Player.Shown(output, "Bonus"));
		// Expected score: the first 30, then three donuts at 2x counting 20 each, then a pie and a
		// cake at 3x counting 75 and 150, for 315 in all.
		Assert.Equal((30 + 3 * 20 + 25 * 3 + 50 * 3).ToString(), Player.Shown(output, "ScoreController"));
		Assert.Equal(fart.m_FartColors[1], fart.renderer.material.color);
		Assert.False(GameObject.Find("FartBar1"));

		HealthControllerScript health = Script<HealthControllerScript>("StinkyLifeBar");
		output = Player.Run("hit Stinky Enemy; hit Stinky Enemy; wait 0.1; show");
		Assert.Equal(3, health.m_iStinkyLife);
		Assert.Equal("1x", Player.Shown(output, "Bonus"));
		Assert.Equal("-1", Player.Shown(output, "PointsPopup(Clone)"));
		// Three health pickups after two enemy hits bring life from 3 back only to 5, and at full
		// life the bar's x scale reads -1.
		Player.Run(Hits("Health", 3) + "; wait 0.5");
		Assert.Equal(5, health.m_iStinkyLife);
		Assert.Equal(-1, GameObject.Find("LifeBar").transform.localScale.x, 0.01f);
	}

	[Fact]
	public void PassingTheAdvanceValueStartsTheNextGroupAndCountsTheLevelsCollects()
	{
		string output = Game("", "hit Stinky Points3_CakeToon; " + Hits("Points1_DonutReal", 5) + "; wait 1.5; show");
		Assert.Equal(1, ActiveGroup);
		Assert.Equal("Scary Skies", Player.Shown(output, "LevelName"));
		output = Player.Run("wait 13; show");
		Assert.Equal("Donuts: \t5 \\ 5", Player.Shown(output, "DonutScore"));
		Assert.Equal("Pies:\t\t0 \\ 0", Player.Shown(output, "PieScore"));
		Assert.Equal("Cakes: \t1 \\ 1", Player.Shown(output, "CakeScore"));
		Assert.Contains("SKYTrophy\ti\t1", Prefs);
		Assert.Equal("Sky High", GameObject.Find("TrophyStats").GetComponent<TrophyTrackerScript>().m_go_TrophyGUIText.text);

		// The spawned pie is sent but never collected, so it counts against the tally and the sky
		// trophy is not saved.
		output = Game("", Hits("Points1_DonutReal", 7) + "; spawn Points2_PieReal; wait 15; show");
		Assert.Equal("Pies:\t\t0 \\ 1", Player.Shown(output, "PieScore"));
		Assert.DoesNotContain("SKYTrophy", Prefs);
	}

	[Fact]
	public void EventsSendEveryKindOfEntityAndHoldTheAdvanceUntilTheyHaveLeft()
	{
		Game("", "wait 5; " + Hits("Points1_DonutReal", 13) + "; wait 0.1");
		Assert.Equal(3, ActiveGroup);
		HashSet<string> seen = new HashSet<string>();
		GroupManagerScript game = Script<GroupManagerScript>("GameController");
		MasterSpritePreLoadContainer pools = Script<MasterSpritePreLoadContainer>("GameController");
		// Steps 300 frames one at a time and records each event entity that comes in front of z
		// -20, plus any frame in which the first pooled bird is in use.
		for (int frame = 0; frame < 300; frame++)
		{
			Engine.Step();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.transform.position.z > -20 && go.GetComponent<BaseEntityEventScript>()) seen.Add(go.name);
			if (pools.m_bBirdsInUseAry[0]) seen.Add("bird in use");
		}
		// Ordinal order puts upper case before lower case, so "bird in use" sorts last.
		Assert.Equal(new[] { "Bird(Clone)", "MudMan(Clone)", "Part_Lightning2(Clone)", "Part_ShooterShots(Clone)", "PathEnemy(Clone)",
			"RockDropper(Clone)", "Shooter(Clone)", "bird in use" }, seen.OrderBy(name => name, StringComparer.Ordinal));
		Assert.DoesNotContain(true, pools.m_bBirdsInUseAry);
		Assert.Equal(-50.7f, pools.m_go_aBirdsPreLoad[0].transform.position.z);

		// Steps until a pathed object is active. Donuts collected while it is on its path must not
		// start group 4 until it has left.
		for (int frame = 0; frame < 300 && game.activePathedObjectList.Count == 0; frame++) Engine.Step();
		Player.Run(Hits("Points1_DonutReal", 2) + "; wait 0.1");
		Assert.Equal(3, ActiveGroup);
		for (int frame = 0; frame < 300 && game.activePathedObjectList.Count > 0; frame++) Engine.Step();
		Player.Run("wait 0.1");
		Assert.Equal(4, ActiveGroup);
	}

	[Fact]
	public void GameOverSavesTalliesShowsTheScoresAndItsButtonsLeave()
	{
		// With a saved high score of 5, one donut (10 points) then five enemy hits end the game
		// with a new high score.
		string output = Game("HighScore\ti\t5\n", "hit Stinky Points1_DonutReal; " + Hits("Enemy", 5) + "; wait 4; show");
		Assert.Contains("TDC\ti\t1", Prefs);
		Assert.Equal("Last Score: 10", Player.Shown(output, "LastScore"));
		Assert.Equal("High Score: 10", Player.Shown(output, "HighScore"));
		Assert.Equal("New High Score!", Player.Shown(output, "BeatHighScore"));
		Assert.Equal(0, GameObject.Find("GameOverUI").transform.position.y, 0.01f);
		Assert.Equal(-11, GameObject.Find("Stinky").transform.position.z, 0.01f);
		Player.Run("click PlayAgain; wait 0.6");
		Assert.Equal("StinkyMain", Application.loadedLevelName);
		Assert.True(GameObject.Find("HowToPlay"));

		// Seven donuts make 120, below the saved 500, so the high score stays and the beat message
		// is empty.
		output = Game("HighScore\ti\t500\n", Hits("Points1_DonutReal", 7) + "; " + Hits("Enemy", 5) + "; wait 4; show");
		Assert.Equal("High Score: 500", Player.Shown(output, "HighScore"));
		Assert.Equal("", Player.Shown(output, "BeatHighScore"));
		Assert.Equal("StinkyEnd1", Script<GameOverUIMasterScript>("GameOverUI").m_go_StinkyEndSprites.texture.name);
		Player.Run("click MainMenu; wait 0.1");
		Assert.InRange(GameObject.Find("BlackBack").guiTexture.color.a, 0.05f, 0.45f);
		Player.Run("wait 0.5");
		Assert.True(GameObject.Find("MenuGUIController"));
		Assert.False(GameObject.Find("GameController"));
	}

	[Fact]
	public void PauseFreezesTheGameAndResetBringsAFreshOneAfterGameOver()
	{
		// Pause is sent right after a hit, so the level stays still for the whole second that
		// follows.
		Game("", "hit Stinky Points1_DonutReal; send GameController PausePressed");
		Transform level = GameObject.Find("Group1_level1").transform;
		float z = level.position.z;
		Player.Run("wait 1");
		Assert.Equal(z, level.position.z);
		Player.Run("send GameController PausePressed; wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(z + 2, level.position.z, 0.01f);

		Player.Run(Hits("Enemy", 5) + "; wait 4; send GameController ResetAllGameComponents; wait 0.1");
		Assert.Equal(0, Script<ScoreControllerScript>("ScoreController").GetScore());
		Assert.Equal(5, Script<HealthControllerScript>("StinkyLifeBar").m_iStinkyLife);
		z = level.position.z;
		Player.Run("wait 1");
		Assert.Equal(z + 1, level.position.z, 0.01f);
		Player.Run(Hits("Points1_DonutReal", 7) + "; wait 2");
		// The seven donuts count 10, 10, 10, 20, 20, 20 and 30, for 120. Group 1 starts while the
		// game-over panel stays up at y 1.6.
		Assert.Equal(120, Script<ScoreControllerScript>("ScoreController").GetScore());
		Assert.Equal(1, ActiveGroup);
		Assert.Equal(1.6f, GameObject.Find("GameOverUI").transform.position.y, 0.01f);
	}

	[Fact]
	public void MusicFollowsTheLevelsWhenSoundIsOn()
	{
		string output = Player.Play("StinkyMain", "wait 0.1; send GameController SetAudioEnabled true; click HowToPlay; wait 3.2", null, false);
		Assert.DoesNotContain("[sound]", output);

		// The same prefs file with SoundEnabled 1 written into it turns sound on for the next
		// Play, and start music plays at half volume.
		File.WriteAllText(Engine.PrefsFile, "SoundEnabled\ti\t1\n");
		output = Player.Play("StinkyMain", "wait 0.1; send GameController SetAudioEnabled true; click HowToPlay; wait 3.2", null, false);
		AudioSource music = GameObject.Find("InGameMusic").audio;
		Assert.Contains("InGameMusic plays start music", output);
		Assert.Equal(0.5f, music.volume);
		output = Player.Run(Hits("Points1_DonutReal", 13) + "; wait 7");
		Assert.Contains("LevelName plays celebration", output);
		Assert.Contains("InGameMusic plays mid music", output);
		output = Player.Run(Hits("Enemy", 5) + "; wait 1");
		Assert.Contains("InGameMusic plays end game music", output);
	}
}
