/*
 * Plays menu sound effects as one-shots on the attached AudioSource and keeps the SoundEnabled
 * preference. Start reads that preference. AudioOn and AudioOff play their cue whatever the
 * current setting, then store the new one.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MainMenuAudioManager : MonoBehaviour
{
	private bool m_bAudioEnabled;
	public AudioClip sfxSwoosh;
	public AudioClip sfxMusicOn;
	public AudioClip sfxMusicOff;
	public AudioClip sfxPageTurn;
	public AudioClip sfxTrophy;
	public AudioClip[] sfxClicks;
	public AudioClip[] sfxExits;

	public MainMenuAudioManager()
	{
	}

	public virtual void Start()
	{
		m_bAudioEnabled = PlayerPrefs.GetInt("SoundEnabled", 0) != 0;
	}

	public virtual void ButtonPress()
	{
		if (m_bAudioEnabled)
		{
			// Range with ints excludes the upper bound, so the index runs from 0 to length - 1.
			int index = UnityEngine.Random.Range(0, Extensions.get_length(sfxClicks));
			// Volume and pitch are reset because Swoosh and TrophyPush change the pitch on this
			// shared source.
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxClicks[index]);
		}
	}

	public virtual void ButtonExit()
	{
		if (m_bAudioEnabled)
		{
			int index = UnityEngine.Random.Range(0, Extensions.get_length(sfxExits));
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxExits[index]);
		}
	}

	public virtual void AudioOff()
	{
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.PlayOneShot(sfxMusicOff);
		m_bAudioEnabled = false;
		// Saving the preference lets other scripts that read SoundEnabled in their Start pick up
		// the choice.
		PlayerPrefs.SetInt("SoundEnabled", 0);
	}

	public virtual void AudioOn()
	{
		audio.volume = 1f;
		audio.pitch = 1f;
		audio.PlayOneShot(sfxMusicOn);
		m_bAudioEnabled = true;
		PlayerPrefs.SetInt("SoundEnabled", 1);
	}

	public virtual void PageFlip()
	{
		if (m_bAudioEnabled)
		{
			audio.volume = 1f;
			audio.pitch = 1f;
			audio.PlayOneShot(sfxPageTurn);
		}
	}

	public virtual IEnumerator Swoosh()
	{
		yield return new WaitForSeconds(0.1f);
		// Checked after the 0.1 s delay, so toggling sound off during the wait mutes the swoosh.
		if (m_bAudioEnabled)
		{
			audio.volume = 1f;
			audio.pitch = 0.55f;
			audio.PlayOneShot(sfxSwoosh);
		}
	}

	public virtual void TrophyPush()
	{
		if (m_bAudioEnabled)
		{
			audio.volume = 1f;
			// A 1.6 pitch raises the trophy sound; the next effect that resets pitch undoes it.
			audio.pitch = 1.6f;
			audio.PlayOneShot(sfxTrophy);
		}
	}

	public virtual void Main()
	{
	}
}
