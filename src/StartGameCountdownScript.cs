/*
 * Shows a whole-second countdown on this object's GUIText. When it runs out, it hides the object
 * and calls GameStartCountdownComplete on the GameController's GroupManagerScript.
 */
using System;
using UnityEngine;

[Serializable]
public class StartGameCountdownScript : MonoBehaviour
{
    private float m_fTimeLeft;
    private bool m_bCounting;

    public virtual void StartCountdown(float seconds)
    {
        m_fTimeLeft = seconds;
        m_bCounting = true;
        gameObject.active = true;
    }

    public virtual void Update()
    {
        if (!m_bCounting) return;
        m_fTimeLeft -= Time.deltaTime;
        if (m_fTimeLeft > 0)
        {
            // Ceil shows 3 at 2.4 seconds left and 1 until the time reaches 0, so 0 itself is
            // never shown.
            guiText.text = ((int)Mathf.Ceil(m_fTimeLeft)).ToString();
            return;
        }
        m_bCounting = false;
        gameObject.active = false;
        GroupManagerScript groupScpt = (GroupManagerScript)GameObject.Find("GameController").GetComponent("GroupManagerScript");
        groupScpt.GameStartCountdownComplete();
    }

    public virtual void Main()
    {
    }
}
