/*
 * Plays the Sample scene and checks the helper scripts through their labels, printed output,
 * transforms and saved prefs. Some tests set environment variables or clear private statics before
 * Play, so each run starts from a known state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

// The helper scripts' jobs, run through the Sample scene.
public class SampleTests
{
	/// <summary>
	/// Reads the number at the start of the "Time remaining" label.
	/// </summary>
	static float Remaining(string output) { return float.Parse(Player.Shown(output, "label: Time remaining ").Split(' ')[0]); }

	[Fact]
	public void TimerCountsDownInGameTimeAndCallsBackAtZero()
	{
		string output = Player.Play("Sample", "set Timer TimerUtility Duration 4; button Start timer; wait 1; button Pause timer; wait 1; show; "
			+ "button Resume timer; button Freeze game time; wait 1; show; button Double game time; wait 0.5; show");
		string[] shows = output.Split("> show");
		// A 4 second timer runs 1 second and is then paused for 1, so 3 seconds remain.
		Assert.Equal(3f, Remaining(shows[1]), 0.05f);
		Assert.Equal(Remaining(shows[1]), Remaining(shows[2]), 0.05f);
		Assert.Equal(1f, float.Parse(Player.Shown(shows[1], "label: Time elapsed since pause ")), 0.05f);
		// Doubled game time takes 1 game second off in half a real second, leaving 2.
		Assert.Equal(Remaining(shows[2]) - 1, Remaining(shows[3]), 0.05f);
		Assert.DoesNotContain("Finished events called!", output);
		Assert.False(GameObject.Find("Timer").particleEmitter.emit);
		// One more real second at double speed uses those 2 seconds, so the timer reaches zero and
		// the emitter starts.
		Player.Run("wait 1");
		Assert.True(GameObject.Find("Timer").particleEmitter.emit);
		Player.Run("show");
		Assert.Contains("Finished events called!", Engine.Labels);
	}

	[Fact]
	public void NewsShowsTheFirstItemWrappedAndCyclesBothWays()
	{
		string news = Path.GetTempFileName();
		File.WriteAllLines(news, new[] { "The gates of the town are open again for visitors", "Second", "Third" });
		Environment.SetEnvironmentVariable("NEWS_FILE", news);
		string output = Player.Play("Sample", "wait 0.1; show; send NewsLoader AssignPreviousNews; show; "
			+ "send NewsLoader AssignNextNews; send NewsLoader AssignNextNews; show; send NewsLoader AssignNextNews; send NewsLoader AssignNextNews; show");
		string[] shows = output.Split("> show");
		Assert.Equal("The gates of the town are\\nopen again for visitors", Player.Shown(shows[1], "NewsLoader"));
		// Going back from the first item wraps to the last. Two steps forward reach "Second", and
		// two more wrap to the first again.
		Assert.Equal("Third", Player.Shown(shows[2], "NewsLoader"));
		Assert.Equal("Second", Player.Shown(shows[3], "NewsLoader"));
		Assert.Equal(Player.Shown(shows[1], "NewsLoader"), Player.Shown(shows[4], "NewsLoader"));
		// After a reload only the new scene's loader and feed answer: each item comes once.
		Player.Run("load Sample; wait 0.1");
		Assert.Equal(3, GameObject.Find("NewsLoader").GetComponent<NewsLoader>().m_NewsList.Count);

		File.WriteAllText(news, "");
		output = Player.Play("Sample", "wait 0.1; show");
		Environment.SetEnvironmentVariable("NEWS_FILE", null);
		// An empty news file leaves the loader showing its fallback text.
		Assert.Equal("Check back later for the\\nlatest from SelleVik and\\nSample Studios!", Player.Shown(output, "NewsLoader"));
	}

	[Fact]
	public void RotaterTurnsEveryFrameOnAllAxesOrOnlyY()
	{
		Player.Play("Sample", "set Rotater Rotater m_Speed 30; wait 1");
		Vector3 turned = GameObject.Find("Rotater").transform.eulerAngles;
		Assert.Equal(new Vector3(30, 30, 30), turned);
		Player.Run("set Rotater Rotater m_OnlyY true; wait 0.1");
		// With m_OnlyY set, 0.1 seconds at 30 per second add 3 to y only.
		Assert.Equal(new Vector3(30, 33, 30), GameObject.Find("Rotater").transform.eulerAngles);
	}

	/// <summary>
	/// Strings become empty and every other type gets a new instance from Activator.CreateInstance,
	/// the zero value for value types. This way kept objects from an earlier test don't count in
	/// this one.
	/// </summary>
	static void ResetStatics(Type type)
	{
		foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
			field.SetValue(null, field.FieldType == typeof(string) ? string.Empty : Activator.CreateInstance(field.FieldType));
	}

	[Fact]
	public void KeptObjectsSurviveAReloadAndTheirSecondCopyIsDestroyed()
	{
		ResetStatics(typeof(PersistentData));
		ResetStatics(typeof(PlatformExtraInfo));
		Player.Play("Sample", "wait 0.1");
		GameObject data = GameObject.Find("PersistentData"), info = GameObject.Find("PlatformExtraInfo"), timer = GameObject.Find("Timer");
		Player.Run("load Sample");
		Assert.False(timer);
		Assert.Same(data, GameObject.Find("PersistentData"));
		Assert.Same(info, GameObject.Find("PlatformExtraInfo"));
		Assert.Single(Engine.SceneObjects().FindAll(go => go.name == "PersistentData"));
		Assert.Single(Engine.SceneObjects().FindAll(go => go.name == "PlatformExtraInfo"));
	}

	static PlatformExtraInfo.Platform Platform(string bundle, bool testMode, PlatformExtraInfo.Platform testPlatform)
	{
		ResetStatics(typeof(PlatformExtraInfo));
		// Sets the bundle ID, test mode and test platform before reading the platform.
		Player.Play("Sample", "set PlatformExtraInfo PlatformExtraInfo m_BundleID " + bundle + "; set PlatformExtraInfo PlatformExtraInfo m_TestMode "
			+ testMode + "; set PlatformExtraInfo PlatformExtraInfo m_TestPlatform " + testPlatform + "; wait 0.1");
		return PlatformExtraInfo.GetPlatform();
	}

	[Fact]
	public void PlatformFollowsTestSettingsThenTheBundleID()
	{
		Assert.Equal(PlatformExtraInfo.Platform.AMAZON_ANDROID, Platform("com.game.am", false, PlatformExtraInfo.Platform.AUTO));
		Assert.True(PlatformExtraInfo.IsAmazonStore());
		Assert.Equal(PlatformExtraInfo.Platform.ANDROID, Platform("com.game.kong", false, PlatformExtraInfo.Platform.AUTO));
		Assert.True(PlatformExtraInfo.IsKongregate());
		Assert.False(PlatformExtraInfo.IsAmazonStore());
		Assert.Equal(PlatformExtraInfo.Platform.IOS, Platform("com.game.fb", true, PlatformExtraInfo.Platform.IOS));
		Assert.True(PlatformExtraInfo.IsFacebook());
		// Test mode with AUTO falls back to the bundle ID.
		Assert.Equal(PlatformExtraInfo.Platform.AMAZON_ANDROID, Platform("com.game.am", true, PlatformExtraInfo.Platform.AUTO));
		Assert.True(PlatformExtraInfo.IsInternetReachable());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(PlatformExtraInfo.IsInternetReachable());
	}

	[Fact]
	public void CallbackExamplePlaysAtTheGivenVolumeAndTurnsYellow()
	{
		string output = Player.Play("Sample", "wait 0.1; send CallbackExample PlaySound 0.5; send CallbackExample ChangeToYellow");
		GameObject example = GameObject.Find("CallbackExample");
		Assert.Contains("called back\n[sound] CallbackExample plays", output);
		Assert.Equal(0.5f, example.audio.volume);
		Assert.True(example.audio.isPlaying);
		Assert.Equal(Color.yellow.g, example.renderer.material.color.g);
	}

	/// <summary>
	/// Serializable so that Utilities can save and load it through player prefs.
	/// </summary>
	[Serializable]
	public class Saved
	{
		public int Score;
		public string Name;
	}

	[Fact]
	public void UtilitiesSaveAndLoadThroughPlayerPrefs()
	{
		Player.Play("Sample", "wait 0.1");
		Utilities.Save("best", new Saved { Score = 42, Name = "Stinky" });
		Utilities.Save("scores", new List<int> { 3, 1 });
		Saved loaded = Utilities.Load<Saved>("best");
		Assert.Equal(42, loaded.Score);
		Assert.Equal("Stinky", loaded.Name);
		Assert.Equal(new List<int> { 3, 1 }, Utilities.Load<List<int>>("scores"));
		// A key never saved loads as null.
		Assert.Null(Utilities.Load<Saved>("missing"));
	}

	[Theory]
	[InlineData("key")]
	[InlineData("a key that is longer than the sixty-four bytes of one MD5 block, so it is hashed first")]
	public void HMACMD5MatchesTheStandard(string key)
	{
		string expected = Convert.ToHexString(new HMACMD5(Encoding.ASCII.GetBytes(key)).ComputeHash(Encoding.ASCII.GetBytes("challenge 17")));
		// The strings must match exactly, hex case included.
		Assert.Equal(expected, Utilities.HMACMD5(key, "challenge 17"));
	}

	[Fact]
	public void LogsCarryTheDateOrTheObject()
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		GameObject go = new GameObject("Logger");
		Utilities.LogDate("hello");
		Utilities.Log(go, "there");
		Console.SetOut(console);
		// LogDate puts a bracketed date before "- "; Log names the object with its instance ID.
		Assert.Matches(@"^\[.+\]- hello\n", output.ToString());
		Assert.Contains("Logger(" + go.GetInstanceID() + "): there", output.ToString());
	}
}
