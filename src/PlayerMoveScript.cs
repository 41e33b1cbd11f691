/*
 * Holds the player's lock, height-check and ground pound state. ForceVelocityToZeroAndLock stops
 * the rigidbody and sets the lock, and each ground pound advance is passed on to the fart
 * controller.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerMoveScript : MonoBehaviour
{
    public GameObject m_go_FartController;
    public bool m_bLocked;
    public bool m_bHeightCheck;
    public int m_iGroundPoundLevel;

    public virtual void ForceVelocityToZeroAndLock()
    {
        rigidbody.velocity = Vector3.zero;
        m_bLocked = true;
    }

    public virtual void SetHeightCheck(bool shouldCheck)
    {
        m_bHeightCheck = shouldCheck;
    }

    public virtual void AdvanceGroundPoundLevelByOne()
    {
        // Raised before the call, so the controller receives the new level, e.g. 0 becomes 1.
        m_iGroundPoundLevel++;
        FartControllerScript fartScpt = (FartControllerScript)m_go_FartController.GetComponent("FartControllerScript");
        // FartControllerScript reads the number of collects required from its own table, so 0 is passed.
        fartScpt.SetGroundPoundLevel(m_iGroundPoundLevel, 0);
    }

    public virtual void Main()
    {
    }
}
