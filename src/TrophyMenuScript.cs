using System;
using UnityEngine;

/// <summary>
/// The trophy room: a pressed trophy says whether its saved flag is set.
/// </summary>
[Serializable]
public class TrophyMenuScript : MonoBehaviour
{
    public GUIText m_TrophyText;

    /// <summary>
    /// trophyName is a flag TrophyTrackerScript saves (DonutTrophy ... HOMETrophy).
    /// </summary>
    public virtual void OnTrophyPress(string trophyName)
    {
        m_TrophyText.gameObject.active = true;
        m_TrophyText.text = PlayerPrefs.GetInt(trophyName, 0) == 1 ? "Trophy earned!" : "Not earned yet";
    }

    public virtual void OnTrophyBack()
    {
        m_TrophyText.gameObject.active = false;
    }

    public virtual void OnMainMenu()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            Application.LoadLevel("StinkyMainMenu");
        else
            ((GameMainController_OnCamera)Camera.main.GetComponent("GameMainController_OnCamera")).DeleteItAll(0);
    }

    public virtual void Main()
    {
    }
}
