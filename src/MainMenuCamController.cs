/*
 * Declares a component whose only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuCamController : MonoBehaviour
{
	public MainMenuCamController()
	{
	}

	public virtual void Main()
	{
	}
}
