/*
 * Runs the game-over screen. Button scripts start its coroutines, and other code feeds it scores
 * and the active group. The three button coroutines share one pattern: unless the menu is paused,
 * they enable the black cover, fade it to full alpha over 0.5 s and then leave the screen. Update
 * counts down a pause while both pause flags are set, and when the pause ends it moves the posting
 * spinner and text to z = -5. Display methods set score labels, animate the beat-high-score banner
 * and the trophy shine, and swap the end sprite texture.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameOverUIMasterScript : MonoBehaviour
{
	public GameObject m_go_BlackBack;
	public GameObject m_go_GameTroller;
	public GameObject m_go_AgainBtnTex;
	public GameObject m_go_MainMenuBtnTex;
	public GUITexture m_go_TrophyBtnTex;
	public GameObject m_go_TrophyShineTex;
	public GameObject m_go_TrophyTextHelper;
	public GUITexture m_go_StinkyEndSprites;
	public GameObject m_go_SpriteAnimHelper;
	public GUIText m_go_LastScoreText;
	public GUIText m_go_BestScoreText;
	public GUIText m_go_BeatHighScoreText;
	public GameObject m_go_BeatHighScoreHolder;
	public GameObject m_go_PostingSpinner;
	public GUIText m_go_PostingText;
	public Texture2D[] m_aEndgameStinkyTextures;
	/// <summary>
	/// While true, every button coroutine does nothing.
	/// </summary>
	private bool m_bMenuPaused;
	/// <summary>
	/// Seconds accumulated toward m_fTimeTillUnpause; reset to 0 when the pause ends.
	/// </summary>
	private float m_fPreviousTime;
	private float m_fTimeTillUnpause;
	private GameObject m_loadedSpinnerObject;
	private bool m_bShouldCountDownTimer;
	public GameMainController_OnCamera camScript;

	public GameOverUIMasterScript()
	{
	}

	public virtual void Start()
	{
		camScript = (GameMainController_OnCamera) Camera.main.GetComponent("GameMainController_OnCamera");
	}

	public virtual void HandleGameOver()
	{
	}

	public virtual void Update()
	{
		if (m_bMenuPaused && m_bShouldCountDownTimer)
		{
			m_fPreviousTime += Time.deltaTime;
			// Uses not-less-than, so the pause ends on the first frame where the total reaches the
			// limit exactly or passes it.
			if (!(m_fPreviousTime < m_fTimeTillUnpause))
			{
				m_fPreviousTime = 0;
				m_bMenuPaused = false;
				m_bShouldCountDownTimer = false;
				iTween.MoveTo(m_go_PostingSpinner, new Hash { { "z", -5 }, { "delay", 0f }, { "time", 0f } });
				// Vector3 is a struct, so the position is copied, edited and assigned back;
				// changing z on the copy alone would not move the text.
				Vector3 position = m_go_PostingText.transform.position;
				position.z = -5;
				m_go_PostingText.transform.position = position;
			}
		}
	}

	public virtual IEnumerator PlayAgainPressed()
	{
		if (!m_bMenuPaused)
		{
			m_go_BlackBack.active = true;
			iTween.FadeTo(m_go_BlackBack, new Hash { { "alpha", 1 }, { "time", 0.5f } });
			// Waits the same 0.5 s as the fade, so the scene change happens once the screen is
			// fully black.
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel("StinkyMain");
		}
	}

	public virtual IEnumerator TrophyPressed()
	{
		if (!m_bMenuPaused)
		{
			m_go_BlackBack.active = true;
			iTween.FadeTo(m_go_BlackBack, new Hash { { "alpha", 1 }, { "time", 0.5f } });
			yield return new WaitForSeconds(0.5f);
			// Only iPhone loads a trophy scene; every other platform passes 2 to
			// camScript.DeleteItAll instead.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.LoadLevel("StinkyTrophyRoom");
			}
			else
			{
				camScript.DeleteItAll(2);
			}
		}
	}

	/// <summary>
	/// Like the other buttons, fades the black cover to full over 0.5 s, then changes the scene.
	/// </summary>
	public virtual IEnumerator MainMenuPressed()
	{
		if (!m_bMenuPaused)
		{
			m_go_BlackBack.active = true;
			iTween.FadeTo(m_go_BlackBack, new Hash { { "alpha", 1 }, { "time", 0.5f } });
			yield return new WaitForSeconds(0.5f);
			// Same split as in TrophyPressed, but the other platforms pass 0 to DeleteItAll.
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.LoadLevel("StinkyMainMenu");
			}
			else
			{
				camScript.DeleteItAll(0);
			}
		}
	}

	public virtual void SetLastScoreText(int LastScore)
	{
		// "n0" adds group separators and no decimals; for example, 12345 shows as "Last Score:
		// 12,345" under an English culture.
		m_go_LastScoreText.text = RuntimeServices.op_Addition("Last Score: ", LastScore.ToString("n0"));
	}

	public virtual void SetHighScoreText(int HighScore)
	{
		m_go_BestScoreText.text = RuntimeServices.op_Addition("High Score: ", HighScore.ToString("n0"));
	}

	public virtual IEnumerator DisplayBeatPreviousScore(string BeatPreviousScoreText)
	{
		m_go_BeatHighScoreText.text = BeatPreviousScoreText;
		yield return new WaitForSeconds(1.5f);
		// Scale is set back to 1 first because ScaleDownBeatScore leaves the holder at 0, which
		// would keep a later showing invisible.
		m_go_BeatHighScoreHolder.transform.localScale = new Vector3(1, 1, 1);
		// The 1.5 s wait lets the screen settle before the 2 s punch; when the punch finishes,
		// ScaleDownBeatScore shrinks the banner away.
		iTween.PunchScale(m_go_BeatHighScoreHolder, new Hash { { "amount", new Vector3(1, 1, 1) }, { "time", 2 }, { "oncomplete", "ScaleDownBeatScore" }, { "onCompleteTarget", gameObject } });
	}

	public virtual void UpdateStinkySprites(int m_iActiveGroup)
	{
		if (PlayerPrefs.GetInt("NewTrophy") == 1)
		{
			// Grows the shine for 2 s, then hands off to TrophyShineDn, which starts the endless
			// shine loop.
			iTween.ScaleTo(m_go_TrophyShineTex, new Hash { { "x", 2 }, { "y", 1.6f }, { "time", 2f }, { "onComplete", "TrophyShineDn" }, { "onCompleteTarget", gameObject }, { "easetype", "easeInQuad" } });
			iTween.MoveTo(m_go_TrophyTextHelper, new Hash { { "x", 0.38f }, { "delay", 1.5f }, { "time", 0.6f } });
		}
		iTween.MoveTo(m_go_SpriteAnimHelper, new Hash { { "y", 0f }, { "delay", 1f }, { "time", 2 }, { "easetype", "bounce" } });
		// Group 0 keeps the current texture; group n selects element n - 1, so group 3 uses
		// element 2. checked makes the subtraction throw on overflow instead of wrapping.
		if (m_iActiveGroup != 0)
		{
			m_go_StinkyEndSprites.texture = m_aEndgameStinkyTextures[checked(m_iActiveGroup - 1)];
		}
	}

	public virtual void TrophyShineUp()
	{
		// TrophyShineUp and TrophyShineDn call each other on completion, pulsing the shine between
		// 2×1.6 and 1.5×1.1 every 0.5 s with nothing that stops the loop.
		iTween.ScaleTo(m_go_TrophyShineTex, new Hash { { "x", 2 }, { "y", 1.6f }, { "time", 0.5f }, { "onComplete", "TrophyShineDn" }, { "onCompleteTarget", gameObject }, { "easetype", "easeInOutQuad" } });
	}

	public virtual void TrophyShineDn()
	{
		iTween.ScaleTo(m_go_TrophyShineTex, new Hash { { "x", 1.5f }, { "y", 1.1f }, { "time", 0.5f }, { "onComplete", "TrophyShineUp" }, { "onCompleteTarget", gameObject }, { "easetype", "easeInOutQuad" } });
	}

	public virtual void ScaleDownBeatScore()
	{
		iTween.ScaleTo(m_go_BeatHighScoreHolder, new Hash { { "x", 0 }, { "y", 0 }, { "z", 0 }, { "time", 0.5f } });
	}

	public virtual void Main()
	{
	}
}
