/*
 * A button shown at game over that starts GameOverUIMasterScript.TrophyPressed. It responds to a
 * mouse click, and on iPhone and Android also to a touch that begins on its GUITexture.
 * GameOverGUIController is never assigned in this code, so it must be set in the inspector.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophyGoToFromEnd : MonoBehaviour
{
    public GameObject GameOverGUIController;
    public TrophyGoToFromEnd()
    {
    }

    public virtual void OnMouseDown()
    {
        GameOverUIMasterScript GOScript = (GameOverUIMasterScript)this.GameOverGUIController.GetComponent("GameOverUIMasterScript");
        // The coroutine is started on GOScript, so it runs under that component and stops if that
        // component's object is disabled or destroyed.
        GOScript.StartCoroutine_Auto(GOScript.TrophyPressed());
    }

    public virtual void OnPressBtn()
    {
        GameOverUIMasterScript GOScript = (GameOverUIMasterScript)this.GameOverGUIController.GetComponent("GameOverUIMasterScript");
        GOScript.StartCoroutine_Auto(GOScript.TrophyPressed());
    }

    public virtual void Update()
    {
        // Touch is read only on iPhone and Android; elsewhere OnMouseDown handles the press.
        if (RuntimePlatform.IPhonePlayer != Application.platform && RuntimePlatform.Android != Application.platform)
        {
            return;
        }

        if (0 < Input.touchCount)
        {
            Touch theTouch = Input.GetTouch(0);
            // Only the Began phase of the first touch counts, so one tap gives one start.
            if (theTouch.phase == TouchPhase.Began && this.guiTexture.HitTest(theTouch.position))
            {
                this.OnPressBtn();
            }

        }

    }

    public virtual void Main()
    {
    }

}
