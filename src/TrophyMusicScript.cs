/*
 * Starts the object's audio source on load when the saved sound setting is on.
 */
using System;
using UnityEngine;

[Serializable]
public class TrophyMusicScript : MonoBehaviour
{
    public bool m_bAudioEnabled;
    public virtual void  Start ()
    {
        // A missing SoundEnabled key reads as 0, so sound stays off by default.
        m_bAudioEnabled = !(PlayerPrefs.GetInt("SoundEnabled", 0) == 0);
        if (m_bAudioEnabled)
            audio.Play();
    }
    
    public virtual void  Main ()
    {
    }
}
