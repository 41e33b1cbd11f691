using System;
using UnityEngine;

/// <summary>
/// Keeps the score: added points wait, times the modifier, until the next Update moves them into
/// the score shown on this object's GUIText.
/// </summary>
[Serializable]
public class ScoreControllerScript : MonoBehaviour
{
    public GameObject m_go_Bonus;

    private int m_iScore;
    private int m_iPendingPoints;
    private int m_iModifier = 1;

    public virtual void Update()
    {
        m_iScore += m_iPendingPoints;
        m_iPendingPoints = 0;
        guiText.text = m_iScore.ToString("n0");
    }

    public virtual int GetScore()
    {
        return m_iScore;
    }

    public virtual void AddPoints(int points)
    {
        m_iPendingPoints += points * m_iModifier;
    }

    public virtual void GameRestart()
    {
        m_iScore = 0;
        m_iPendingPoints = 0;
        m_iModifier = 1;
    }

    /// <summary>
    /// Moves the pending points into the score at once, as the next Update would.
    /// </summary>
    public virtual void GameOver()
    {
        Update();
    }

    /// <summary>
    /// Shows the multiplier on the bonus object at full alpha; its ResetScale then fades it out.
    /// </summary>
    public virtual void SetModifier(int modifier, bool reset)
    {
        m_iModifier = modifier;
        GUIText bonusText = m_go_Bonus.guiText;
        bonusText.text = modifier + "x";
        Color color = bonusText.material.color;
        color.a = 1;
        bonusText.material.color = color;
        ((PointsModifierManagerScript)m_go_Bonus.GetComponent("PointsModifierManagerScript")).ResetScale();
    }

    public virtual void Main()
    {
    }
}
