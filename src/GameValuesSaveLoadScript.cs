/*
 * Declares a component with empty Update and Main methods and no state.
 */
using System;
using UnityEngine;

[Serializable]
public class GameValuesSaveLoadScript : MonoBehaviour
{
	public GameValuesSaveLoadScript()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
