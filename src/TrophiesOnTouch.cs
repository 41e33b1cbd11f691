/*
 * A trophy button that reports its own GameObject name to TrophyMenuScript on
 * TrophyScreenContainer. It responds to a mouse click, and on iPhone and Android also to a touch
 * on its GUITexture. trophyMenuManager is set only in Main, so Main must run before Start reads
 * the script from it.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophiesOnTouch : MonoBehaviour
{
    private GameObject trophyMenuManager;
    private TrophyMenuScript trophyScpt;
    public TrophiesOnTouch()
    {
    }

    public virtual void Start()
    {
        this.trophyScpt = (TrophyMenuScript)this.trophyMenuManager.GetComponent("TrophyMenuScript");
    }

    public virtual void OnMouseDown()
    {
        this.OnPressBtn();
    }

    public virtual void OnPressBtn()
    {
        // The button object's name is what tells TrophyMenuScript which trophy was pressed.
        this.trophyScpt.OnTrophyPress(this.gameObject.name);
    }

    public virtual void Update()
    {
        // Other platforms rely only on OnMouseDown.
        if (RuntimePlatform.IPhonePlayer != Application.platform && RuntimePlatform.Android != Application.platform)
        {
            return;
        }

        if (0 < Input.touchCount)
        {
            Touch theTouch = Input.GetTouch(0);
            // Only a touch's Began phase counts, so one tap triggers one press.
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
