/*
 * A back button on the trophy screen that calls TrophyMenuScript.OnTrophyBack. It responds to a
 * mouse click, and on iPhone and Android also to a touch that begins on its GUITexture. Main sets
 * trophyMenuManager by looking up TrophyScreenContainer, which replaces any value set in the
 * inspector.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophyBackButton : MonoBehaviour
{
    public GameObject trophyMenuManager;
    public TrophyMenuScript trophyScpt;
    public TrophyBackButton()
    {
    }

    public virtual void Start()
    {
        this.trophyScpt = (TrophyMenuScript)this.trophyMenuManager.GetComponent("TrophyMenuScript");
    }

    public virtual void OnMouseDown()
    {
        this.trophyScpt.OnTrophyBack();
    }

    public virtual void OnPressBtn()
    {
        this.trophyScpt.OnTrophyBack();
    }

    public virtual void Update()
    {
        // Desktop builds rely only on OnMouseDown, so there is no double press there.
        if (RuntimePlatform.IPhonePlayer != Application.platform && RuntimePlatform.Android != Application.platform)
        {
            return;
        }

        if (0 < Input.touchCount)
        {
            Touch theTouch = Input.GetTouch(0);
            // HitTest checks the screen position of the first touch against this GUITexture.
            if (theTouch.phase == TouchPhase.Began && this.guiTexture.HitTest(theTouch.position))
            {
                this.OnPressBtn();
            }

        }

    }

    public virtual void Main()
    {
        this.trophyMenuManager = GameObject.Find("TrophyScreenContainer");
    }

}
