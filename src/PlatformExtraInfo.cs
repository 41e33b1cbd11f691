using UnityEngine;
using System;

public class PlatformExtraInfo : MonoBehaviour 
{	
	private static bool s_Init = false;
	
	// Bundle IDs in Android underwent upgrades for additional App Stores initially, or platform specific builds initially
	// kong indicates kongregate build
	// fb indicates facebook version
	public string m_BundleID = string.Empty;
	
	private static string s_BundleID = string.Empty;	
	
	public bool m_TestMode = false;
	
	public enum Platform
	{
		AUTO,
	    UNKNOWN, /// The build target is unknown
	    EDITOR, /// Unity editor
	    STANDALONE_OSX,	     /// Stand alone OSX build
        DASHBOARD_WIDGET,    /// Mac OSX Dashboard Widget
        STANDALONE_WIN,		/// Stand alone Windows build
        WEBPLAYER,		    /// Web player (internet explorer, Firefox, Safari, Chrome)
        KONGREGATE,     /// Kongregate 
		FACEBOOK,	/// Facebook
		WII,		    /// Nintendo Wii
		IOS,		    /// iPhone or new iPad
		ANDROID,	/// Android
		AMAZON_ANDROID, /// Amazon Android
		PS3,		    /// Sony PS3
        XBOX360,		/// Microsoft XBOX 360
	}
	
	public Platform m_TestPlatform = Platform.EDITOR;
	
	private static Platform s_Platform = Platform.UNKNOWN;
	
	private static Platform s_TestPlatform = Platform.UNKNOWN;
	
	private static bool s_TestMode;
	
	public static bool IsAmazonStore()
	{
		// Case-sensitive suffix check: "game.am" matches, but "game.AM" does not.
		return (s_BundleID.EndsWith(".am"));
	}
	
	public static bool IsKongregate()
	{
		return (s_BundleID.EndsWith(".kong"));
	}
	
	public static bool IsFacebook()
	{
		return (s_BundleID.EndsWith(".fb"));
	}
	
	public static string GetBundleID()
	{
		return s_BundleID;
	}
	
	public static bool IsTestMode()
	{
		return s_TestMode;
	}
	
	public static Platform GetPlatform()
	{
		// If this is called before any Awake, the statics still hold defaults and SetPlatform
		// yields ANDROID.
		if (s_Platform == Platform.UNKNOWN)
		{
			SetPlatform();
		}
		return s_Platform;
	}

	// Use this for initialization
	void Awake () 
	{
		// Only the first instance copies its inspector values into the statics. Later instances
		// are destroyed, so their settings are ignored.
		if (!s_Init)
		{
			DontDestroyOnLoad(gameObject);
			s_Init = true;
			s_BundleID = m_BundleID;
			s_TestMode = m_TestMode;
			s_TestPlatform = m_TestPlatform;
			SetPlatform();
		}
		else
		{
			DestroyImmediate (this.gameObject);	
		}
	}
	
	private static void SetPlatform()
	{
		// Test mode with AUTO falls through to bundle-ID detection. Otherwise the result is only
		// ANDROID or AMAZON_ANDROID.
		if (s_TestMode && s_TestPlatform != Platform.AUTO)
		{
			s_Platform = s_TestPlatform;
		}
		else
		{
			if (IsAmazonStore())
			{
				s_Platform = Platform.AMAZON_ANDROID;
			}
			else
			{
				s_Platform = Platform.ANDROID;
			}
		}
	}
	
	public static bool IsInternetReachable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
