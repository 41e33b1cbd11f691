/*
 * Declares a component whose only method, Main, is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpScreensScript : MonoBehaviour
{
	public HelpScreensScript()
	{
	}

	public virtual void Main()
	{
	}
}
