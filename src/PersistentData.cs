/*
 * Keeps the first instance's GameObject across scene loads and immediately destroys the GameObject
 * of any later instance.
 */
using UnityEngine;

public class PersistentData : MonoBehaviour 
{
	private static bool s_Init = false;
	
	// Use this for initialization
	void Awake () 
	{
		if (!s_Init)
		{
			DontDestroyOnLoad(gameObject);
			s_Init = true;
		}
		else
		{
			DestroyImmediate (this.gameObject);	
		}
	}
}
