/*
 * A main-menu button that starts MainMenuScript.TrophyPressed. It responds to a mouse click, and
 * on iPhone and Android also to a touch that begins on its GUITexture. MenuGUIController is not
 * assigned in this code and must be set in the inspector.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophyGoToFromMain : MonoBehaviour
{
    public GameObject MenuGUIController;
    public TrophyGoToFromMain()
    {
    }

    public virtual void OnMouseDown()
    {
        MainMenuScript menuScript = (MainMenuScript)this.MenuGUIController.GetComponent("MainMenuScript");
        // Started on menuScript, so the coroutine's lifetime follows that component rather than
        // this button.
        menuScript.StartCoroutine_Auto(menuScript.TrophyPressed());
    }

    public virtual void OnPressBtn()
    {
        MainMenuScript menuScript = (MainMenuScript)this.MenuGUIController.GetComponent("MainMenuScript");
        menuScript.StartCoroutine_Auto(menuScript.TrophyPressed());
    }

    public virtual void Update()
    {
        // Other platforms use only OnMouseDown.
        if (RuntimePlatform.IPhonePlayer != Application.platform && RuntimePlatform.Android != Application.platform)
        {
            return;
        }

        if (0 < Input.touchCount)
        {
            Touch theTouch = Input.GetTouch(0);
            // One press per touch, since only the Began phase of the first touch counts.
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
