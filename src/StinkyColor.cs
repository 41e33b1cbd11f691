/*
 * Tints this object's material with the colour for a fartness level; level 1 reads element 0.
 */
using System;
using UnityEngine;

[Serializable]
public class StinkyColor : MonoBehaviour
{
    // One colour per fartness level, 1 to 7.
    public Color[] m_FartColors;

    public virtual void UpdateFartness(int level)
    {
        renderer.material.color = m_FartColors[level - 1];
    }

    public virtual void Main()
    {
    }
}
