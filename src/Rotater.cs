/*
 * Rotates the object every frame at m_Speed degrees per second, either about all three axes or
 * about Y only.
 */
using UnityEngine;

public class Rotater : MonoBehaviour
{
    public bool m_OnlyY = false;
    public float m_Speed = 0.3f;

    void Update()
    {
        // Multiplying by deltaTime makes the speed independent of frame rate.
        if (!m_OnlyY) { this.transform.Rotate(m_Speed * Time.deltaTime, m_Speed * Time.deltaTime, m_Speed * Time.deltaTime); }
        else { this.transform.Rotate(0, m_Speed * Time.deltaTime, 0); }

    }
}
