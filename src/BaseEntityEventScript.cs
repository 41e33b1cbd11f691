using System;
using UnityEngine;

/// <summary>
/// Moves an event entity (path, shooter, mud man, tracker) or its rock or bullet, and takes it out
/// of play when its move or time ends.
/// </summary>
[Serializable]
public class BaseEntityEventScript : MonoBehaviour
{
    public float m_fBaseScaleX;
    public float m_fBaseScaleZ;
    public int m_iIndex;
    public string m_sType;

    private float m_fTimeLeft;
    private GameObject m_goTrackTarget;
    private float m_fTrackSpeed;

    public virtual void Update()
    {
        if (m_fTimeLeft <= 0) return;
        m_fTimeLeft -= Time.deltaTime;
        if (m_goTrackTarget)
        {
            Vector3 target = m_goTrackTarget.transform.position;
            target.y = transform.position.y;
            transform.position = Vector3.MoveTowards(transform.position, target, m_fTrackSpeed * Time.deltaTime);
        }
        if (m_fTimeLeft <= 0) LeavePlay();
    }

    public virtual void SetBaseScale(float scaleX, float scaleZ)
    {
        m_fBaseScaleX = scaleX;
        m_fBaseScaleZ = scaleZ;
    }

    public virtual void SetIndexAndType(int index, string type)
    {
        m_iIndex = index;
        m_sType = type;
    }

    public virtual void startObjectOnPath(Transform[] path, float speed)
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", path, "speed", speed, "easetype", "linear", "oncomplete", "LeavePlay"));
    }

    public virtual void startRawkDroppingEnemy(bool isActive, float duration, float[] delays, float speed)
    {
        m_fTimeLeft = duration;
    }

    public virtual void startShootingEnemy(bool isActive, float duration, float[] delays, float speed)
    {
        m_fTimeLeft = duration;
    }

    /// <summary>
    /// The spawner puts every mud man at the same x; its distance from the middle is taken as the
    /// edge it walks from, to the other side.
    /// </summary>
    public virtual void startMudMan(float duration, bool fromTop, bool fromLeft)
    {
        float edge = Mathf.Abs(transform.position.x);
        Vector3 pos = transform.position;
        pos.x = fromLeft ? -edge : edge;
        transform.position = pos;
        iTween.MoveTo(gameObject, iTween.Hash("x", fromLeft ? edge : -edge, "time", duration, "easetype", "linear", "oncomplete", "LeavePlay"));
    }

    public virtual void SetTrackingPlayer(float duration, float speed)
    {
        m_fTimeLeft = duration;
        m_fTrackSpeed = speed;
        m_goTrackTarget = GameObject.Find("Stinky");
    }

    /// <summary>
    /// A rock falls from the shooter at the top to just past the bottom edge (z -11.6).
    /// </summary>
    public virtual void RawksDrop(float time)
    {
        iTween.MoveTo(gameObject, iTween.Hash("z", -12f, "time", time, "easetype", "linear", "oncomplete", "LeavePlay"));
    }

    /// <summary>
    /// A bullet flies up from the bottom shooter, angle degrees off straight, across the screen.
    /// </summary>
    public virtual void startShootingBullet(float time, float angle)
    {
        float distance = 24f;
        float radians = angle * Mathf.PI / 180f;
        iTween.MoveBy(gameObject, iTween.Hash("x", distance * Mathf.Sin(radians), "z", distance * Mathf.Cos(radians),
            "time", time, "easetype", "linear", "oncomplete", "LeavePlay"));
    }

    /// <summary>
    /// Takes the entity off the pathed list (rocks and bullets are not on it), then returns a
    /// pooled sprite to its pool or destroys anything else.
    /// </summary>
    public virtual void LeavePlay()
    {
        GameObject gameController = GameObject.Find("GameController");
        GroupManagerScript groupScpt = (GroupManagerScript)gameController.GetComponent("GroupManagerScript");
        groupScpt.RemFromPathedObjList(gameObject);
        BaseEntityScript entityScpt = (BaseEntityScript)gameObject.GetComponent("BaseEntityScript");
        if (entityScpt.m_bPreLoad)
        {
            MasterSpritePreLoadContainer preLoadScpt = (MasterSpritePreLoadContainer)gameController.GetComponent("MasterSpritePreLoadContainer");
            preLoadScpt.ReleaseInUse(m_iIndex, m_sType);
        }
        else
            Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
