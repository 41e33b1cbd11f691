// Stand-in for FlurryAndroid, the Flurry analytics service's Android binding. No service here:
// each call prints one line, and the session it opens and closes answers GetIsConnected.
using UnityEngine;

public static class FlurryAndroid
{
    static bool connected;

    public static void onStartSession(string apiKey)
    {
        connected = true;
        Debug.Log("[Flurry] onStartSession " + apiKey);
    }

    public static void onEndSession()
    {
        connected = false;
        Debug.Log("[Flurry] onEndSession");
    }

    public static void logEvent(string eventName, bool isTimed)
    {
        Debug.Log("[Flurry] logEvent " + eventName + (isTimed ? " (timed)" : ""));
    }

    public static void endTimedEvent(string eventName)
    {
        Debug.Log("[Flurry] endTimedEvent " + eventName);
    }

    public static bool GetIsConnected()
    {
        Debug.Log("[Flurry] GetIsConnected " + (connected ? "true" : "false"));
        return connected;
    }
}
