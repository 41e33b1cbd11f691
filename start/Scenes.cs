// The scenes, built in code the way the Unity scenes hold them: named objects with the real
// components and their inspector values, and the prefabs the scripts instantiate.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

	public static void Register()
	{
		Engine.RegisterScene("Sample", -1, Sample);
	}

	// The helper scripts' sample: a timer, a rotating object, the two kept objects, the news and
	// the callback example.
	static void Sample()
	{
		GameObject timer = new GameObject("Timer");
		timer.AddComponent<TimerUtility>().Duration = 5;
		timer.AddComponent<Sample>();
		timer.AddComponent<ParticleEmitter>();
		new GameObject("Rotater").AddComponent<Rotater>();
		new GameObject("PersistentData").AddComponent<PersistentData>();
		PlatformExtraInfo info = new GameObject("PlatformExtraInfo").AddComponent<PlatformExtraInfo>();
		info.m_BundleID = "com.sample.timer";
		info.m_TestPlatform = PlatformExtraInfo.Platform.AUTO;
		GameObject news = new GameObject("NewsLoader");
		news.AddComponent<NewsLoader>().m_NewsText = news.AddComponent<GUIText>();
		new GameObject("EndGamesAPI").AddComponent<EndGamesAPI>();
		GameObject example = new GameObject("CallbackExample");
		example.AddComponent<CallbackExample>();
		example.AddComponent<AudioSource>();
		example.AddComponent<Renderer>();
	}
}
