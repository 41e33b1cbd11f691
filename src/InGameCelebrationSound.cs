/*
 * At Start, plays the attached AudioSource if the SoundEnabled preference is non-zero; a missing
 * preference counts as off.
 */
using System;
using UnityEngine;

[Serializable]
public class InGameCelebrationSound : MonoBehaviour
{
	public bool m_bAudioEnabled;

	public InGameCelebrationSound()
	{
	}

	public virtual void Start()
	{
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
		if (m_bAudioEnabled)
		{
			audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
