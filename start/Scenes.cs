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
		Engine.RegisterScene("StinkyMainMenu", 0, MainMenu);
		Engine.RegisterScene("StinkyMain", 1, Game);
		Engine.RegisterScene("StinkyTrophyRoom", 2, TrophyRoom);
		Engine.RegisterScene("Storyboard", -1, Storyboard);
		Engine.RegisterScene("PrefabTest", -1, PrefabTest);
	}

	// An object at a place in viewport space (for GUI elements) or the world, under a parent.
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.parent = parent;
		return go;
	}

	// A GUI texture button with a blank placeholder texture.
	static GameObject Button(string name, float x, float y, Transform parent = null)
	{
		GameObject go = Make(name, x, y, parent);
		go.AddComponent<GUITexture>().texture = new Texture2D(64, 64);
		return go;
	}

	static GUIText Text(string name, float x, float y, Transform parent = null)
	{
		return Make(name, x, y, parent).AddComponent<GUIText>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<GameMainController_OnCamera>();
		return camera;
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
		GameObject news = new GameObject("NewsLoader");
		news.AddComponent<NewsLoader>().m_NewsText = news.AddComponent<GUIText>();
		new GameObject("EndGamesAPI").AddComponent<EndGamesAPI>();
		GameObject example = new GameObject("CallbackExample");
		example.AddComponent<CallbackExample>();
		example.AddComponent<AudioSource>();
		example.AddComponent<Renderer>();
	}

	// The runtime-prefab test: a cube prefab that the script copies into a grid, and two materials.
	static void PrefabTest()
	{
		GameObject cube = new GameObject("Cube");
		cube.AddComponent<Renderer>();
		testPrefabAtRuntime test = new GameObject("PrefabTest").AddComponent<testPrefabAtRuntime>();
		test.cube = Engine.Prefab(cube);
		test.materialList = new[] { new Material { name = "Red" }, new Material { name = "Blue" } };
	}
}
