/*
 * Only stores the flag SetAudioEnabled sets; nothing here reads it.
 */
using System;
using UnityEngine;

[Serializable]
public class StinkyAnim : MonoBehaviour
{
    public bool m_bAudioEnabled;

    public virtual void SetAudioEnabled(bool isEnabled)
    {
        m_bAudioEnabled = isEnabled;
    }

    public virtual void Main()
    {
    }
}
