/*
 * Each handler first plays its own sound through the MainMenuAudioManager fetched in Awake. It
 * then shows a help page, fades to the trophy room or opens m_sWebAddress. m_iHelpPage holds the
 * page on show, and -1 when none is.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The main menu's button handlers: the help pages, the trophy room and the web link.
/// </summary>
[Serializable]
public class MainMenuScript : MonoBehaviour
{
    public GameObject[] m_go_HelpPages;
    public GameObject m_go_BlackBack;
    public string m_sWebAddress;

    private int m_iHelpPage;
    private MainMenuAudioManager m_AudioScpt;

    public virtual void Awake()
    {
        m_AudioScpt = (MainMenuAudioManager)GetComponent("MainMenuAudioManager");
    }

    public virtual void HelpPressed()
    {
        m_AudioScpt.ButtonPress();
        ShowHelpPage(0);
    }

    public virtual void HelpLeftPressed()
    {
        m_AudioScpt.PageFlip();
        // Clamped at 0, so left on page 0 stays on page 0. When closed (-1), this opens page 0.
        ShowHelpPage(m_iHelpPage > 0 ? m_iHelpPage - 1 : 0);
    }

    public virtual void HelpRightPressed()
    {
        m_AudioScpt.PageFlip();
        // Clamped at the last page: with 3 pages, page 2 stays 2. When closed (-1), this opens
        // page 0.
        ShowHelpPage(m_iHelpPage < m_go_HelpPages.Length - 1 ? m_iHelpPage + 1 : m_iHelpPage);
    }

    public virtual void HelpClosePressed()
    {
        m_AudioScpt.ButtonExit();
        ShowHelpPage(-1);
    }

    public virtual IEnumerator TrophyPressed()
    {
        m_AudioScpt.TrophyPush();
        m_go_BlackBack.active = true;
        iTween.FadeTo(m_go_BlackBack, iTween.Hash("alpha", 1, "time", 0.5f));
        // Switches only after the half-second fade to black. On iPhone the trophy scene loads by
        // name; elsewhere DeleteItAll(2) swaps the scene in place.
        yield return new WaitForSeconds(0.5f);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            Application.LoadLevel("StinkyTrophyRoom");
        else
            ((GameMainController_OnCamera)Camera.main.GetComponent("GameMainController_OnCamera")).DeleteItAll(2);
    }

    public virtual void NomWebLinkClicked()
    {
        Application.OpenURL(m_sWebAddress);
    }

    /// <summary>
    /// Shows only the given page; -1 hides them all.
    /// </summary>
    private void ShowHelpPage(int page)
    {
        m_iHelpPage = page;
        for (int i = 0; i < m_go_HelpPages.Length; i++)
            m_go_HelpPages[i].SetActiveRecursively(i == page);
    }

    public virtual void Main()
    {
    }
}
