/*
 * Passes mouse clicks or touches on this object to the menu controller's web-link handler while
 * the object's x scale is at most 0.24. On iOS and Android, Update polls touches and calls
 * OnPressBtn.
 */
using System;
using UnityEngine;

[Serializable]
public class WebLinkHandler : MonoBehaviour
{
    public GameObject MenuGUIController;
    public virtual void  OnMouseDown ()
    {
        // A button scaled wider than 0.24 ignores presses.
        if(this.gameObject.transform.localScale.x <= 0.24f) {
            MainMenuScript menuScript = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
            menuScript.NomWebLinkClicked();
        }
    }
    
    public virtual void  OnPressBtn ()
    {
        if(this.gameObject.transform.localScale.x <= 0.24f) {
            MainMenuScript menuScript = (MainMenuScript) MenuGUIController.GetComponent("MainMenuScript");
            menuScript.NomWebLinkClicked();
        }
    }
    
    public virtual void  Update ()
    {
        if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
            return;
        if(Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            // Only the first touch is checked, and only on the frame it begins, so a held finger
            // fires once.
            if(touch.phase == TouchPhase.Began && this.guiTexture.HitTest(touch.position))
                this.OnPressBtn();
        }
    }
    
    public virtual void  Main ()
    {
    }
}
