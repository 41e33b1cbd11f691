/*
 * Plays the point and trophy clips with PlayOneShot on this object's AudioSource, but only when
 * the SoundEnabled preference read at Start is nonzero; StopTheMusic stops that source whatever
 * index it gets.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioManager : MonoBehaviour
{
    public AudioClip sfxPoint;
    public AudioClip sfxTrophy;

    private bool m_bAudioEnabled;

    public virtual void Start()
    {
        m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
    }

    public virtual void PlayPoint()
    {
        if (m_bAudioEnabled) audio.PlayOneShot(sfxPoint);
    }

    public virtual void PlayTrophy()
    {
        if (m_bAudioEnabled) audio.PlayOneShot(sfxTrophy);
    }

    public virtual void StopTheMusic(int index)
    {
        audio.Stop();
    }

    public virtual void Main()
    {
    }
}
