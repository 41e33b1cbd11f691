/*
 * Drives in-game music on the attached AudioSource. Start reads SoundEnabled once, and most
 * methods do nothing when it was off. ItsTimeToEndTheMusic stores the level and fades the volume,
 * then chains through iTween onComplete callbacks into a clip change or a volume restore.
 * SongsDone likewise fades out and then switches to the end-game clip.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class InGameMusicManager : MonoBehaviour
{
	private AudioSource AudioSourceCmpnt;
	private bool m_bAudioEnabled;
	private int m_iCurrentLevel;
	public AudioClip StartMusic;
	public AudioClip MidMusic;
	public AudioClip EndMusic;
	public AudioClip EndGameMusic;

	public InGameMusicManager()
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

	public virtual void MusicChangeUp()
	{
		if (m_bAudioEnabled)
		{
			// Picks the clip by level: 2 or less gives StartMusic, 3 and 4 give MidMusic, 5 and up
			// give EndMusic. For example, level 4 gives MidMusic. The level starts at 0, so before
			// any ItsTimeToEndTheMusic call StartMusic is chosen.
			if (m_iCurrentLevel <= 2)
			{
				if (audio.clip != StartMusic)
				{
					audio.clip = StartMusic;
				}
			}
			else if (m_iCurrentLevel > 2 && m_iCurrentLevel < 5)
			{
				if (audio.clip != MidMusic)
				{
					audio.clip = MidMusic;
				}
			}
			else if (audio.clip != EndMusic)
			{
				audio.clip = EndMusic;
			}
			// Called even when the clip is unchanged, so the current song restarts from its
			// beginning.
			audio.Play();
		}
	}

	public virtual void CountdownSilence()
	{
		iTween.AudioTo(gameObject, new Hash { { "volume", 0 }, { "time", 1f } });
	}

	public virtual void MusicFadeIn()
	{
		MusicChangeUp();
		// Time 0 sets the volume to 0.5 at once instead of fading it.
		iTween.AudioTo(gameObject, new Hash { { "volume", 0.5f }, { "time", 0f } });
	}

	public virtual void ItsTimeToStartTheMusic()
	{
		if (m_bAudioEnabled)
		{
			MusicChangeUp();
			iTween.AudioTo(gameObject, new Hash { { "volume", 0.5f }, { "delay", 0.5f }, { "time", 6 } });
		}
	}

	public virtual void ItsTimeToDimTheMusic()
	{
		if (m_bAudioEnabled)
		{
			iTween.AudioTo(gameObject, new Hash { { "volume", 0.5f }, { "delay", 6.5f }, { "time", 6 } });
		}
	}

	public virtual void ItsTimeToEndTheMusic(int curLevel)
	{
		if (m_bAudioEnabled)
		{
			m_iCurrentLevel = curLevel;
			// At levels 3 and 7 the music fades out over 3 s and ItsTimeToStartTheMusic then picks
			// a new clip and fades it in. At any other level it dips to 0.25 over 6 s and
			// ItsTimeToDimTheMusic brings it back to 0.5 after a 6.5 s delay.
			if (m_iCurrentLevel == 3 || m_iCurrentLevel == 7)
			{
				iTween.AudioTo(gameObject, new Hash { { "volume", 0 }, { "time", 3 }, { "onComplete", "ItsTimeToStartTheMusic" } });
			}
			else
			{
				iTween.AudioTo(gameObject, new Hash { { "volume", 0.25f }, { "time", 6 }, { "onComplete", "ItsTimeToDimTheMusic" } });
			}
		}
	}

	public virtual void SongsDone()
	{
		if (m_bAudioEnabled)
		{
			// The clip switch waits for the 0.5 s fade to silence, so the end-game clip never cuts
			// in at full volume.
			iTween.AudioTo(gameObject, new Hash { { "volume", 0f }, { "time", 0.5f }, { "oncomplete", "EndGameMusicPlay" } });
		}
	}

	public virtual void EndGameMusicPlay()
	{
		if (m_bAudioEnabled)
		{
			audio.clip = EndGameMusic;
			audio.Play();
			iTween.AudioTo(gameObject, new Hash { { "volume", 0.5f }, { "delay", 1.5f }, { "time", 0f } });
		}
	}

	public virtual void Main()
	{
	}
}
