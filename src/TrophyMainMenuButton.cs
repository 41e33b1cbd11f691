/*
 * A trophy-screen button that calls TrophyMenuScript.OnMainMenu. It responds to a mouse click, and
 * on iPhone and Android also to a touch that begins on its GUITexture. Main looks up
 * TrophyScreenContainer and overwrites any inspector value, and Start reads the script from it.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophyMainMenuButton : MonoBehaviour
{
    public GameObject trophyMenuManager;
    public TrophyMenuScript trophyScpt;
    public TrophyMainMenuButton()
    {
    }

    public virtual void Start()
    {
        this.trophyScpt = (TrophyMenuScript)this.trophyMenuManager.GetComponent("TrophyMenuScript");
    }

    public virtual void OnMouseDown()
    {
        this.trophyScpt.OnMainMenu();
    }

    public virtual void OnPressBtn()
    {
        this.trophyScpt.OnMainMenu();
    }

    public virtual void Update()
    {
        // Desktop builds rely only on OnMouseDown.
        if (RuntimePlatform.IPhonePlayer != Application.platform && RuntimePlatform.Android != Application.platform)
        {
            return;
        }

        if (0 < Input.touchCount)
        {
            Touch theTouch = Input.GetTouch(0);
            // Only the Began phase of the first touch that hits this GUITexture counts.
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
