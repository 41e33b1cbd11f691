/*
 * Declares a component whose only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuButtonsScript : MonoBehaviour
{
	public MainMenuButtonsScript()
	{
	}

	public virtual void Main()
	{
	}
}
