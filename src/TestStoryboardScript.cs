/*
 * Plays a nine-clip storyboard on this object's Animation component, one clip after another, then
 * leaves the scene. Start fades the black cover out, sets each clip's speed and the camera's field
 * of view, and reads two player preferences. After half a second it also lets a touch or Fire1
 * skip ahead. Update moves through the clips using flags, of which at most one is true at a time.
 * StartTheGame fades the cover back in, and iTween then calls GetOuttaHere. On the first run that
 * goes on to level 1; on every later run it goes back to the menu.
 */
using System;
using Boo.Lang;
using UnityEngine;
using System.Collections;
[Serializable]
public class TestStoryboardScript : MonoBehaviour
{
    /// <summary>
    /// Each storyN flag marks the clip Update is waiting on. The constructor sets story1, so the
    /// chain begins there.
    /// </summary>
    private bool story1;
    private bool story2;
    private bool story3;
    private bool story4;
    private bool story5;
    private bool story6;
    private bool story7;
    private bool story8;
    private bool story9;
    /// <summary>
    /// Starts true, which leads to the menu. Start clears it only when StoryboardSkip is still 0.
    /// </summary>
    private bool backToMain;
    public GameObject m_go_BlackBack;
    public GameObject m_go_Camera;
    public GameObject m_go_CameraUI;
    /// <summary>
    /// Stays false until Start's half-second wait ends, so the opening fade cannot be skipped.
    /// StartTheGame clears it again.
    /// </summary>
    private bool m_bClickToggle;
    /// <summary>
    /// SoundEnabled defaults to 0 here, so audio is off unless the key holds a nonzero value.
    /// </summary>
    private bool m_bAudioEnabled;
    public CutsceneCamController camScript;
    public TestStoryboardScript()
    {
        this.story1 = true;
        this.backToMain = true;
    }

    public virtual IEnumerator Start()
    {
        // GetOuttaHere calls camScript on every platform but iPhone, so m_go_CameraUI must carry a
        // CutsceneCamController.
        this.camScript = (CutsceneCamController)this.m_go_CameraUI.GetComponent("CutsceneCamController");
        iTween.FadeTo(this.m_go_BlackBack, new Hash { { "alpha", 0 }, { "time", 0.5f } });
        // GetInt returns 0 for a missing key, so this branch runs only on the first run. Writing 1
        // sends later runs to the menu.
        if (PlayerPrefs.GetInt("StoryboardSkip") == 0)
        {
            this.backToMain = false;
            PlayerPrefs.SetInt("StoryboardSkip", 1);
        }

        this.animation["story1"].speed = 1.3f;
        this.animation["story2"].speed = 1.4f;
        this.animation["story3"].speed = 1.3f;
        // story4 plays at three times normal speed, so a 6 s clip would last 2 s.
        this.animation["story4"].speed = 3;
        this.animation["story5"].speed = 1.4f;
        this.animation["story6"].speed = 1.3f;
        this.animation["story7"].speed = 1.3f;
        this.animation["story8"].speed = 1.3f;
        this.animation["story9"].speed = 1f;
        // The wide 80 view is used only for story5 and story7; the clip after each sets it back to
        // 35.
        this.m_go_Camera.camera.fieldOfView = 35;
        this.m_bAudioEnabled = !(0 == PlayerPrefs.GetInt("SoundEnabled", 0));
        // The wait matches the 0.5 s fade-out before input is accepted.
        yield return new WaitForSeconds(0.5f);
        this.m_bClickToggle = true;
    }

    public virtual void Update()
    {
        // This script never plays story1. If story1 is not playing on the first frame, the chain
        // moves straight to story2.
        if (this.story1)
        {
            if (!this.animation.IsPlaying("story1"))
            {
                this.story1 = false;
                this.story2 = true;
                this.animation.Play("story2");
            }

        }
        else if (this.story2)
        {
            if (!this.animation.IsPlaying("story2"))
            {
                this.story2 = false;
                this.story3 = true;
                this.animation.Play("story3");
            }

        }
        else if (this.story3)
        {
            if (!this.animation.IsPlaying("story3"))
            {
                this.story3 = false;
                this.story4 = true;
                this.animation.Play("story4");
            }

        }
        else if (this.story4)
        {
            if (!this.animation.IsPlaying("story4"))
            {
                this.story4 = false;
                this.story5 = true;
                // FOV is set before Play, so story5 starts with the wide view.
                this.m_go_Camera.camera.fieldOfView = 80;
                this.animation.Play("story5");
            }

        }
        else if (this.story5)
        {
            if (!this.animation.IsPlaying("story5"))
            {
                this.story5 = false;
                this.story6 = true;
                this.m_go_Camera.camera.fieldOfView = 35;
                this.animation.Play("story6");
            }

        }
        else if (this.story6)
        {
            if (!this.animation.IsPlaying("story6"))
            {
                this.story6 = false;
                this.story7 = true;
                this.m_go_Camera.camera.fieldOfView = 80;
                this.animation.Play("story7");
            }

        }
        else if (this.story7)
        {
            if (!this.animation.IsPlaying("story7"))
            {
                this.story7 = false;
                this.story8 = true;
                this.m_go_Camera.camera.fieldOfView = 35;
                this.animation.Play("story8");
            }

        }
        else if (this.story8)
        {
            if (!this.animation.IsPlaying("story8"))
            {
                this.story8 = false;
                this.story9 = true;
                this.animation.Play("story9");
            }

        }
        else if (this.story9)
        {
            if (!this.animation.IsPlaying("story9"))
            {
                this.story9 = false;
                // Clearing story9 ends the chain, so this call is made once.
                this.StartTheGame();
            }

        }

        // This check runs on every frame once enabled, until an exit has begun.
        if (this.m_bClickToggle)
        {
            if (0 < Input.touchCount)
            {
                // Only the first touch is read, and only in its Began phase, so a finger held down
                // counts once.
                if (TouchPhase.Began == Input.GetTouch(0).phase)
                {
                    this.StartTheGame();
                }

            }

            if (Input.GetButton("Fire1"))
            {
                this.StartTheGame();
            }

        }

    }

    /// <summary>
    /// Stops taking input, so a held button starts one exit, and fades the black cover in over
    /// 0.1 s; iTween then calls GetOuttaHere on this object by name, so renaming that method breaks
    /// the exit.
    /// </summary>
    public virtual void StartTheGame()
    {
        this.m_bClickToggle = false;
        iTween.FadeTo(this.m_go_BlackBack, new Hash { { "alpha", 1 }, { "time", 0.1f }, { "onComplete", "GetOuttaHere" }, { "onCompleteTarget", this.gameObject } });
    }

    public virtual IEnumerator GetOuttaHere()
    {
        // The 0.25 s wait follows the 0.1 s fade-in, so the cover is fully black before the scene
        // changes.
        yield return new WaitForSeconds(0.25f);
        if (!this.backToMain)
        {
            // iPhone loads the scene by name. Other platforms hand off through camScript.AddLevel,
            // using 1 for the game path and 0 for the menu.
            if (RuntimePlatform.IPhonePlayer == Application.platform)
            {
                Application.LoadLevel("StinkyMain");
            }
            else
            {
                this.camScript.AddLevel(1);
            }

        }
        else
        {
            if (RuntimePlatform.IPhonePlayer == Application.platform)
            {
                Application.LoadLevel("StinkyMainMenu");
            }
            else
            {
                this.camScript.AddLevel(0);
            }

        }

    }

    /// <summary>
    /// Returns at once when audio is off. Each cue name listed below returns at its own check, and
    /// any other name runs past all of them.
    /// </summary>
    public virtual void AudioCalls(string theValue)
    {
        if (this.m_bAudioEnabled)
        {
            if (theValue == "opening")
            {
                return;
            }

            if (theValue == "squish")
            {
                return;
            }

            if (theValue == "ladderpop")
            {
                return;
            }

            if (theValue == "pop")
            {
                return;
            }

            if (theValue == "handL")
            {
                return;
            }

            if (theValue == "handR")
            {
                return;
            }

            if (theValue == "rumble")
            {
                return;
            }

            if (theValue == "lightblink")
            {
                return;
            }

            if (theValue == "blink")
            {
                return;
            }

            if (theValue == "choir")
            {
                return;
            }

            if (theValue == "bigchoir")
            {
                return;
            }

            if (theValue == "swoosh")
            {
                return;
            }

            if (theValue == "run")
            {
                return;
            }

            if (theValue == "stepL")
            {
                return;
            }

            if (theValue == "stepR")
            {
                return;
            }

            if (theValue == "steam")
            {
                return;
            }

            if (theValue == "doorOpen")
            {
                return;
            }

            if (theValue == "lickLips")
            {
                return;
            }

            if (theValue == "scramble")
            {
                return;
            }

            if (theValue == "scrambleMid")
            {
                return;
            }

            if (theValue == "scrambleEnd")
            {
                return;
            }

            if (theValue == "slam")
            {
                return;
            }

            if (theValue == "fall")
            {
                return;
            }

        }

    }

    public virtual void Main()
    {
    }
}
