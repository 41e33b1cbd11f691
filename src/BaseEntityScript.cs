/*
 * Holds an entity's combat, scoring and movement settings as public fields for other scripts to
 * read. initEntity sets ten of them at once, while the damage-receive type and the preload flag
 * have their own setters.
 */
using System;
using UnityEngine;

/// <summary>
/// The settings of an entity or collectible; collectible prefabs set them in the scene.
/// </summary>
[Serializable]
public class BaseEntityScript : MonoBehaviour
{
    public string m_sEffect;
    public int m_iDamage;
    public int m_iPoints;
    public float m_fFrequency;
    public float m_fMoveSpeed;
    public string m_sType;
    public bool m_bIsEventEntity;
    public bool m_bIsAnimated;
    // Every caller passes 0 for this value.
    public float m_fExtraValue;
    public int m_iDamageType;
    public int m_iDamageReceiveType;
    /// <summary>
    /// When true, BaseEntityEventScript.LeavePlay hands the object back to
    /// MasterSpritePreLoadContainer instead of destroying it.
    /// </summary>
    public bool m_bPreLoad;

    /// <summary>
    /// Counts a collectible as spawned, so LevelEndScript can show collected against spawned.
    /// </summary>
    public virtual void Start()
    {
        // Any other type returns here, before GameController is looked up.
        if (m_sType != "doughnut" && m_sType != "pie" && m_sType != "cake") return;
        GroupManagerScript groupScpt = (GroupManagerScript)GameObject.Find("GameController").GetComponent("GroupManagerScript");
        // The three types exclude each other, so each collectible adds one to exactly one counter.
        if (m_sType == "doughnut") groupScpt.AddOneDoughnutToTotalSpawned();
        else if (m_sType == "pie") groupScpt.AddOnePieToTotalSpawned();
        else groupScpt.AddOneCakeToTotalSpawned();
    }

    /// <summary>
    /// Leaves m_iDamageReceiveType and m_bPreLoad untouched, so their setters may run before or
    /// after it.
    /// </summary>
    public virtual void initEntity(string effect, int damage, int points, float frequency, float moveSpeed, string type,
        bool isEventEntity, bool isAnimated, float extraValue, int damageType)
    {
        m_sEffect = effect;
        m_iDamage = damage;
        m_iPoints = points;
        m_fFrequency = frequency;
        m_fMoveSpeed = moveSpeed;
        m_sType = type;
        m_bIsEventEntity = isEventEntity;
        m_bIsAnimated = isAnimated;
        m_fExtraValue = extraValue;
        m_iDamageType = damageType;
    }

    public virtual void SetDamageReceiveType(int damageReceiveType)
    {
        m_iDamageReceiveType = damageReceiveType;
    }

    public virtual void SetPreLoad(bool isPreLoad)
    {
        m_bPreLoad = isPreLoad;
    }

    public virtual void Main()
    {
    }
}
