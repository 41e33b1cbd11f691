/*
 * Sends a help-button press to MainMenuScript.HelpPressed on MenuGUIController. It reacts to a
 * mouse click through OnMouseDown, and on iPhone and Android only to a first touch. Update checks
 * each frame whether that touch begins inside this object's GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpBtnHandler : MonoBehaviour
{
	public GameObject MenuGUIController;

	public HelpBtnHandler()
	{
	}

	public virtual void OnMouseDown()
	{
		MainMenuScript component = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
		component.HelpPressed();
	}

	public virtual void OnPressBtn()
	{
		MainMenuScript component = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
		component.HelpPressed();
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
