/*
 * Forwards a press on the game-over screen's play-again button to the GameOverUIMasterScript on
 * GameOverGUIController, starting its PlayAgainPressed coroutine there. Mouse clicks arrive
 * through OnMouseDown, and on iPhone and Android Update polls the first touch instead.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameOverPlayAgain : MonoBehaviour
{
	public GameObject GameOverGUIController;

	public GameOverPlayAgain()
	{
	}

	public virtual void OnMouseDown()
	{
		GameOverUIMasterScript component = (GameOverUIMasterScript) GameOverGUIController.GetComponent("GameOverUIMasterScript");
		// The coroutine is started on the master script, so it belongs to that component rather
		// than to this button.
		component.StartCoroutine_Auto(component.PlayAgainPressed());
	}

	public virtual void OnPressBtn()
	{
		GameOverUIMasterScript component = (GameOverUIMasterScript) GameOverGUIController.GetComponent("GameOverUIMasterScript");
		component.StartCoroutine_Auto(component.PlayAgainPressed());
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
			// Only a touch in its Began phase counts, so a held finger triggers one press and not
			// one per frame.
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
