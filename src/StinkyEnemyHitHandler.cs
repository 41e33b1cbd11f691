/*
 * Each trigger entry looks up the GameController, StinkyLifeBar and TrophyStats objects by name
 * and reports the touched object's name to the trophy tracker. It then picks one branch from the
 * entity's fields. Damage is checked first, so any entity with damage above 0 is treated as damage
 * whatever its effect. GameOver stops all handling until GameRestart.
 */
using System;
using UnityEngine;

/// <summary>
/// Handles what Stinky touches: damage, health or points, each shown with a copy of the points
/// prefab, after which the touched object leaves play.
/// </summary>
[Serializable]
public class StinkyEnemyHitHandler : MonoBehaviour
{
    public GameObject m_go_FartController;
    public GameObject m_go_PointsPrefab;

    private bool m_bGameOver;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (m_bGameOver) return;
        GameObject hitObject = other.gameObject;
        // The touched object must carry a BaseEntityScript, since its fields are read with no
        // check.
        BaseEntityScript entityScpt = (BaseEntityScript)hitObject.GetComponent("BaseEntityScript");
        GroupManagerScript groupScpt = (GroupManagerScript)GameObject.Find("GameController").GetComponent("GroupManagerScript");
        HealthControllerScript healthScpt = (HealthControllerScript)GameObject.Find("StinkyLifeBar").GetComponent("HealthControllerScript");
        TrophyTrackerScript trophyScpt = (TrophyTrackerScript)GameObject.Find("TrophyStats").GetComponent("TrophyTrackerScript");
        trophyScpt.GetNameForStats(hitObject.name);

        // Copied at the prefab's own position; its y goes to SetScoreAndTween in every branch.
        GameObject points = (GameObject)Instantiate(m_go_PointsPrefab, m_go_PointsPrefab.transform.position, Quaternion.identity);
        PointsMoverScript pointsScpt = (PointsMoverScript)points.GetComponent("PointsMoverScript");
        float spawnY = points.transform.position.y;
        if (entityScpt.m_iDamage > 0)
        {
            healthScpt.applyDamage(entityScpt.m_iDamage);
            // A damage hit passes false to HandleMultiplier, and a collect passes true.
            groupScpt.HandleMultiplier(false);
            pointsScpt.SetScoreAndTween(entityScpt.m_iDamage, true, spawnY);
        }
        else if (entityScpt.m_sEffect == "health")
        {
            healthScpt.applyHealth(entityScpt.m_iPoints);
            pointsScpt.SetScoreAndTween(entityScpt.m_iPoints, spawnY);
        }
        else
        {
            // Only this branch adds score and fills the fart bar, so a health pickup scores
            // nothing. Any effect other than health, magnet included, lands here.
            ScoreControllerScript scoreScpt = (ScoreControllerScript)groupScpt.ScoreController.GetComponent("ScoreControllerScript");
            scoreScpt.AddPoints(entityScpt.m_iPoints);
            FartControllerScript fartScpt = (FartControllerScript)m_go_FartController.GetComponent("FartControllerScript");
            fartScpt.incrementFartBarByOne();
            groupScpt.HandleMultiplier(true);
            pointsScpt.SetScoreAndTween(entityScpt.m_iPoints, false, spawnY);
        }

        // Event entities go through LeavePlay, so pooled sprites return to their pool and pathed
        // ones leave the list; all others are destroyed.
        if (entityScpt.m_bIsEventEntity)
            ((BaseEntityEventScript)hitObject.GetComponent("BaseEntityEventScript")).LeavePlay();
        else
            Destroy(hitObject);
    }

    public virtual void GameOver()
    {
        m_bGameOver = true;
    }

    public virtual void GameRestart()
    {
        m_bGameOver = false;
    }

    public virtual void Main()
    {
    }
}
