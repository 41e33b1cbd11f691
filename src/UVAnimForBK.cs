using System;
using UnityEngine;

/// <summary>
/// Scrolls the background texture until Stinky dies.
/// </summary>
[Serializable]
public class UVAnimForBK : MonoBehaviour
{
    // Texture offset per second.
    public Vector2 m_vScrollSpeed;

    private bool m_bDead;

    public virtual void Update()
    {
        if (m_bDead) return;
        Vector2 offset = renderer.material.mainTextureOffset;
        offset.x += m_vScrollSpeed.x * Time.deltaTime;
        offset.y += m_vScrollSpeed.y * Time.deltaTime;
        renderer.material.mainTextureOffset = offset;
    }

    public virtual void youDead()
    {
        m_bDead = true;
    }

    public virtual void Main()
    {
    }
}
