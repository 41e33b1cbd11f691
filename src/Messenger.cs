using UnityEngine;
using System.Collections.Generic;

// Event hub: listeners are registered by event name and belong to a GameObject.
// Once that object is destroyed its listeners are dropped and no longer called.
public static class Messenger
{
	public static void AddListener(GameObject owner, string eventType, Callback handler)
	{
		Listeners<Callback>.Add(owner, eventType, handler);
	}

	public static void BroadcastToAllListeners(string eventType)
	{
		foreach (Callback listener in Listeners<Callback>.Of(eventType)) { listener(); }
	}
}

// Same, with one argument passed by reference to every listener in turn.
public static class Messenger<T>
{
	public static void AddListener(GameObject owner, string eventType, Callback<T> handler)
	{
		Listeners<Callback<T>>.Add(owner, eventType, handler);
	}

	public static void BroadcastToAllListeners(string eventType, ref T arg1)
	{
		foreach (Callback<T> listener in Listeners<Callback<T>>.Of(eventType)) { listener(ref arg1); }
	}
}

// The listeners of each event, with the objects they belong to.
static class Listeners<Handler>
{
	private static Dictionary<string, List<KeyValuePair<GameObject, Handler>>> s_Listeners = new Dictionary<string, List<KeyValuePair<GameObject, Handler>>>();

	public static void Add(GameObject owner, string eventType, Handler handler)
	{
		if (!s_Listeners.ContainsKey(eventType)) { s_Listeners[eventType] = new List<KeyValuePair<GameObject, Handler>>(); }
		s_Listeners[eventType].Add(new KeyValuePair<GameObject, Handler>(owner, handler));
	}

	// The listeners whose objects still stand; the others are dropped. A copy, so listeners may add listeners.
	public static List<Handler> Of(string eventType)
	{
		if (!s_Listeners.ContainsKey(eventType)) { return new List<Handler>(); }
		s_Listeners[eventType].RemoveAll(l => l.Key == null);
		return s_Listeners[eventType].ConvertAll(l => l.Value);
	}
}
