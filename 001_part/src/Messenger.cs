using UnityEngine;
using System.Collections.Generic;

// Event hub: listeners are registered by event name and belong to a GameObject.
// Once that object is destroyed its listeners are dropped and no longer called.
public static class Messenger
{
	private static Dictionary<string, List<KeyValuePair<GameObject, Callback>>> s_Listeners = new Dictionary<string, List<KeyValuePair<GameObject, Callback>>>();

	public static void AddListener(GameObject owner, string eventType, Callback handler)
	{
		List<KeyValuePair<GameObject, Callback>> list;
		if (!s_Listeners.TryGetValue(eventType, out list))
		{
			list = new List<KeyValuePair<GameObject, Callback>>();
			s_Listeners[eventType] = list;
		}
		list.Add(new KeyValuePair<GameObject, Callback>(owner, handler));
	}

	public static void BroadcastToAllListeners(string eventType)
	{
		List<KeyValuePair<GameObject, Callback>> list;
		if (!s_Listeners.TryGetValue(eventType, out list)) { return; }
		list.RemoveAll(l => l.Key == null); // destroyed owners
		// A copy, so listeners may add listeners; an owner destroyed meanwhile is skipped.
		foreach (KeyValuePair<GameObject, Callback> l in list.ToArray())
		{
			if (l.Key != null) { l.Value(); }
		}
	}
}

// Same, with one argument passed by reference to every listener in turn.
public static class Messenger<T>
{
	private static Dictionary<string, List<KeyValuePair<GameObject, Callback<T>>>> s_Listeners = new Dictionary<string, List<KeyValuePair<GameObject, Callback<T>>>>();

	public static void AddListener(GameObject owner, string eventType, Callback<T> handler)
	{
		List<KeyValuePair<GameObject, Callback<T>>> list;
		if (!s_Listeners.TryGetValue(eventType, out list))
		{
			list = new List<KeyValuePair<GameObject, Callback<T>>>();
			s_Listeners[eventType] = list;
		}
		list.Add(new KeyValuePair<GameObject, Callback<T>>(owner, handler));
	}

	public static void BroadcastToAllListeners(string eventType, ref T arg1)
	{
		List<KeyValuePair<GameObject, Callback<T>>> list;
		if (!s_Listeners.TryGetValue(eventType, out list)) { return; }
		list.RemoveAll(l => l.Key == null); // destroyed owners
		foreach (KeyValuePair<GameObject, Callback<T>> l in list.ToArray())
		{
			if (l.Key != null) { l.Value(ref arg1); }
		}
	}
}
