/*
 * Sends a right-arrow press in the help menu to MainMenuScript.HelpRightPressed on
 * MenuGUIController. Mouse clicks route through OnPressBtn. On iPhone and Android, Update calls it
 * too when the first touch begins inside this object's GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpMenuRightBtnHandler : MonoBehaviour
{
	public GameObject MenuGUIController;

	public HelpMenuRightBtnHandler()
	{
	}

	public virtual void OnMouseDown()
	{
		OnPressBtn();
	}

	public virtual void OnPressBtn()
	{
		MainMenuScript component = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
		component.HelpRightPressed();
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
