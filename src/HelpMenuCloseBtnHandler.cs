/*
 * Sends a press on the help menu's close button to MainMenuScript.HelpClosePressed on
 * MenuGUIController. It reacts to a mouse click through OnMouseDown, and on iPhone and Android
 * only to a first touch. Update checks each frame whether that touch begins inside this object's
 * GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpMenuCloseBtnHandler : MonoBehaviour
{
	public GameObject MenuGUIController;

	public HelpMenuCloseBtnHandler()
	{
	}

	public virtual void OnMouseDown()
	{
		MainMenuScript component = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
		component.HelpClosePressed();
	}

	public virtual void OnPressBtn()
	{
		MainMenuScript component = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
		component.HelpClosePressed();
	}

	public virtual void Update()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			return;
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began && base.guiTexture.HitTest(touch.position))
			{
				OnPressBtn();
			}
		}
	}

	public virtual void Main()
	{
	}
}
