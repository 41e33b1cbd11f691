/*
 * Drives one group's levels through shared state: ActivateGroup starts level 0 and hides the rest,
 * Update scrolls a non-event level, and HandleEventComplete ends the current level and starts the
 * next, wrapping to 0 after the last. m_iActiveLevel and m_fLevelMoved are shared by Update,
 * StartLevel and EndActiveLevel, so a level is always ended before the index moves.
 * GameWaitingForLevelComplete lets the current level finish with no successor. ResetForReplay puts
 * the group back at its start position with level 0 current and not running.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the group's levels in turn: an "event" level runs until its MasterEventHandlerScript
/// calls HandleEventComplete, any other level scrolls along z for m_fLevelLength.
/// </summary>
[Serializable]
public class GroupControllerScript : MonoBehaviour
{
    public GameObject[] m_go_Levels;
    public float m_fLevelLength;

    // Handed to an event level's ActivateEvent.
    public string m_sEventEffect;
    public int m_iEventDamage;
    public int m_iEventPoints;
    public float m_fEventFrequency;
    public float m_fEventMoveSpeed;
    public string m_sEventEntityType;
    public bool m_bEventIsAnimated;
    public string m_sEventSpawnEntityType;

    public bool m_bSpawnMagnetLevels;

    private SpriteManager m_SpriteManager;
    private float m_fFallSpeed;
    private int m_iActiveLevel;
    private float m_fLevelMoved;
    private bool m_bRunning;
    private bool m_bWaitingForLevelComplete;
    private Vector3 m_vStartPosition;

    public virtual void Start()
    {
        m_vStartPosition = transform.position;
    }

    public virtual void Update()
    {
        GameObject level = m_go_Levels[m_iActiveLevel];
        // The array is indexed before the running check, so m_go_Levels must be non-empty even
        // while the group is stopped.
        if (!m_bRunning || level.name == "event") return;
        // Example: fall speed 2 at 60 frames a second moves the level about 0.033 along z per
        // frame, so a length of 4 ends it after about 2 seconds.
        float step = m_fFallSpeed * Time.deltaTime;
        Vector3 pos = level.transform.position;
        pos.z += step;
        level.transform.position = pos;
        m_fLevelMoved += step;
        // A scrolling level ends the same way an event level does.
        if (m_fLevelMoved >= m_fLevelLength) HandleEventComplete();
    }

    public virtual void ActivateGroup(SpriteManager spriteManager, float fallSpeed)
    {
        m_SpriteManager = spriteManager;
        m_fFallSpeed = fallSpeed;
        m_bRunning = true;
        // Starts at 1 because StartLevel(0) activates the first level itself.
        for (int i = 1; i < m_go_Levels.Length; i++)
            m_go_Levels[i].SetActiveRecursively(false);
        StartLevel(0);
    }

    public virtual void HandleEventComplete()
    {
        EndActiveLevel();
        // After DeactivateGroup, GameOver or GameWaitingForLevelComplete, the ended level is still
        // hidden and rewound, but nothing follows it. Example with three levels: finishing level 2
        // starts level 0.
        if (m_bRunning && !m_bWaitingForLevelComplete)
            StartLevel((m_iActiveLevel + 1) % m_go_Levels.Length);
    }

    public virtual void UpdateFallSpeed(float fallSpeed)
    {
        m_fFallSpeed = fallSpeed;
    }

    public virtual void GameWaitingForLevelComplete()
    {
        m_bWaitingForLevelComplete = true;
    }

    public virtual string GetActiveLevelName()
    {
        return m_go_Levels[m_iActiveLevel].name;
    }

    public virtual void TellActiveLevelToInformGameOfPathComplete()
    {
        MasterEventHandlerScript eventScpt = (MasterEventHandlerScript)m_go_Levels[m_iActiveLevel].GetComponent("MasterEventHandlerScript");
        eventScpt.InformEventObjectsOfMainGameNotifyRequired();
    }

    public virtual void DeactivateGroup()
    {
        m_bRunning = false;
    }

    public virtual void GameOver()
    {
        m_bRunning = false;
    }

    public virtual void ResetForReplay()
    {
        // Stops GroupManagerScript's move of the group, which would otherwise carry on from here.
        iTween.Stop(gameObject);
        transform.position = m_vStartPosition;
        // Runs before the index is reset, so the rewind applies to the level that actually
        // scrolled.
        EndActiveLevel();
        m_iActiveLevel = 0;
        m_bRunning = false;
        m_bWaitingForLevelComplete = false;
    }

    public virtual void SpawnMagnetSpecificLevels(bool shouldSpawn)
    {
        m_bSpawnMagnetLevels = shouldSpawn;
    }

    private void StartLevel(int index)
    {
        m_iActiveLevel = index;
        GameObject level = m_go_Levels[index];
        level.SetActiveRecursively(true);
        if (level.name == "event")
        {
            MasterEventHandlerScript eventScpt = (MasterEventHandlerScript)level.GetComponent("MasterEventHandlerScript");
            eventScpt.ActivateEvent(m_sEventEffect, m_iEventDamage, m_iEventPoints, m_fEventFrequency, m_fEventMoveSpeed,
                m_sEventEntityType, true, m_bEventIsAnimated, m_SpriteManager, m_sEventSpawnEntityType);
        }
    }

    /// <summary>
    /// Hides the level and moves it back by the distance it scrolled, so it can be played again.
    /// </summary>
    private void EndActiveLevel()
    {
        GameObject level = m_go_Levels[m_iActiveLevel];
        level.SetActiveRecursively(false);
        Vector3 pos = level.transform.position;
        // Update can overshoot the length, so the level moves back by the exact distance it
        // scrolled. Example: after 4.05 it moves back 4.05 and the counter restarts at 0.
        pos.z -= m_fLevelMoved;
        level.transform.position = pos;
        m_fLevelMoved = 0;
    }

    public virtual void Main()
    {
    }
}
