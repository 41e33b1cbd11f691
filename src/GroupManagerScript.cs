/*
 * Drives one run of the game through an ordered array of level groups. The how-to dialog or the
 * countdown leads to StartGame, which activates the group at m_iActiveGroup with the current fall
 * speed and disables every later group. Each frame, Update compares the score with the active
 * group's entry in m_iLevelAdvanceValues. Past that threshold it either advances to the next group
 * at once or, when the active level is named "event", waits until activePathedObjectList is empty
 * and advances through InformOfEventComplete. GameOver starts a tween chain, GameOver1 to
 * GameOver3, that ends in HandleHighScores, and ResetAllGameComponents prepares a replay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GroupManagerScript : MonoBehaviour
{
	// main group manager
    public  GameObject[] m_gos_GroupTypes;
    /// <summary>
    /// Index into m_gos_GroupTypes of the running group; Update also uses it to index
    /// m_iLevelAdvanceValues, so both arrays need an entry for every index a run can reach.
    /// </summary>
    public  int          m_iActiveGroup;
    public  GameObject   m_go_Points;

    /// <summary>
    /// Per-group score thresholds. Update advances only when the score is strictly greater than the
    /// active group's entry, so a score of 500 against a threshold of 500 stays, while 501
    /// advances.
    /// </summary>
    public int[]  m_iLevelAdvanceValues;

    /// <summary>
    /// Step widths for the multiplier. updateMultiplier sums them as it goes, so values {5,5,10}
    /// fire at 5, 10 and 20 consecutive collections.
    /// </summary>
    public int[] m_iPointModifierValues;

    /// <summary>
    /// Multiplier sent to the score controller when the matching cumulative step of
    /// m_iPointModifierValues is hit; it is read with the same index, so it must be at least as
    /// long.
    /// </summary>
    public int[] m_iPointModifierAmounts;

    /// <summary>
    /// Fall speed handed to group controllers on activation and on explicit updates;
    /// ResetAllGameComponents puts it back to 1.
    /// </summary>
    public float   m_fFallSpeed;
    /// <summary>
    /// Snapshot written by StoreLastFallSpeed and restored by ResetToStoredFallSpeedAndUpdate.
    /// </summary>
    private float   m_StoredFallSpeed;
    private GameObject _spriteManagerReference;
    private SpriteManager _mySpriteManager;

    public GameObject  GameOverUIController;
    public GameObject  GameStartCountdownController;
    public GameObject  Stinky;
    public GameObject  StinkySprite;
    public GameObject  ScoreController;
    public GameObject  AudioManager;
    public GameObject  PauseButton;
    /// <summary>
    /// Set by ForceBumpMoveSpeed; the next normal Update pushes m_fFallSpeed to the active group
    /// and clears it.
    /// </summary>
    public bool        DEBUG_FORCE_SPEED_CHANGE;

    /// <summary>
    /// Gate for Update: false until StartGame runs, and cleared again whenever StartGameCountdown
    /// runs.
    /// </summary>
    bool  m_bGameStarted;
    float m_StartGamePreviousTime;
    public float m_fCountDownLength = 5f;

	/// <summary>
	/// Streak of collectibles with no non-collectible hit in between; drives updateMultiplier.
	/// </summary>
	public int  m_NumConsecutiveCollections;

    public bool  m_bShowHowToPlayDialog = true;

    /// <summary>
    /// While set, updateMultiplier applies no new multiplier and does not reset the streak.
    /// </summary>
    private bool m_bGroundPoundActive;

	public GameObject m_goHowToPlayRef;
	public GameObject m_goActualSpawnedHowToOj;

	public GameObject m_go_MusicManager;

    bool m_bGameIsPaused;
    /// <summary>
    /// Time scale saved on pause, so unpausing restores it, for example 0.5, instead of forcing 1.
    /// </summary>
    float m_fPrevTimeScale;

    /// <summary>
    /// Set when an event level passes its threshold; Update then skips scoring and polls
    /// activePathedObjectList until it is empty.
    /// </summary>
    bool m_bIsWaitingForEventCompleteCallback;

    /// <summary>
    /// Objects still moving along an event path; the event transition waits for this list to become
    /// empty, and runScreenage clears it.
    /// </summary>
    public List<GameObject> activePathedObjectList = new List<GameObject>();


    public virtual void  Start ()
    {
		// Components are looked up by type name. LevelDisplayStuff is assigned in Main, so it has
		// to be set before this line runs.
		AudioScpt = (AudioManager)AudioManager.GetComponent("AudioManager");
		LvlEndScpt = (LevelEndScript)LevelDisplayStuff.GetComponent("LevelEndScript");
		MusicScpt = (InGameMusicManager)m_go_MusicManager.GetComponent("InGameMusicManager");
    	// Nothing more happens on iPhone; on Android a timed play event is opened here and closed
    	// in OnApplicationQuit or GameOver.
    	if (Application.platform == RuntimePlatform.IPhonePlayer) return ;
    	if (Application.platform == RuntimePlatform.Android) 
    	{
    		Debug.Log ("START GAME FOR DROID");
    		FlurryAndroid.logEvent("(droid) Game Play Timer", true);

    	}
    }
    GameObject LevelDisplayStuff;
    LevelEndScript LvlEndScpt;
    InGameMusicManager MusicScpt;
    GameOverUIMasterScript gameOverUIScpt;


    bool m_bAudioEnabled;

    public int[] m_iTotalCollectsSpawned;
    public AudioManager AudioScpt;


	public virtual void  OnApplicationQuit ()
	{
    	// Mirrors Start: on Android it closes the timed play event and ends the session.
    	if (Application.platform == RuntimePlatform.IPhonePlayer) return ;
    	if (Application.platform == RuntimePlatform.Android) 
    	{
			FlurryAndroid.endTimedEvent("(droid) Game Play Timer");
			FlurryAndroid.onEndSession();
    	}
	}
	bool testPause;
	public virtual void  OnApplicationPause ()
	{
		// testPause flips on every call, so calls are read by alternation: the first call counts
		// as entering the background, the second as returning.
		testPause = !testPause;
    	if (Application.platform == RuntimePlatform.IPhonePlayer) return ;
    	if (Application.platform == RuntimePlatform.Android) 
    	{
    		
        if (testPause)
        {
            FlurryAndroid.logEvent("(droid) Game Play Enter Background : Start",false);
            FlurryAndroid.onEndSession();
        }
        else
        {
            FlurryAndroid.logEvent("(droid) Game Play Enter Background : end",false);
            // The session is only reopened when the Android logger reports no connection.
            if (!FlurryAndroid.GetIsConnected()) FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
        }
	
	}
}

    /// <summary>
    /// The counters are plain increments with no floor, so a Rem call without a matching Add leaves
    /// a negative count.
    /// </summary>
    public virtual void  AddOneDoughnutToTotalSpawned ()
    {
        ++m_iTotalCollectsSpawned[0];
    }
    
    public virtual void  AddOnePieToTotalSpawned ()
    {
        ++m_iTotalCollectsSpawned[1];

    }
    
    public virtual void  AddOneCakeToTotalSpawned ()
    {
        ++m_iTotalCollectsSpawned[2];
        
    }
    
    public virtual void  RemOneDoughnutToTotalSpawned ()
    {
        --m_iTotalCollectsSpawned[0];
    }
    
    public virtual void  RemOnePieToTotalSpawned ()
    {
        --m_iTotalCollectsSpawned[1];
    }
    
    public virtual void  RemOneCakeToTotalSpawned ()
    {
        --m_iTotalCollectsSpawned[2];
    }
    
    public virtual void  ResetTotalCollectsSpawned ()
    {
        // Clears exactly three entries, so m_iTotalCollectsSpawned needs a length of at least 3.
        for (int i = 0; i < 3; ++i)
            m_iTotalCollectsSpawned[i] = 0;
    }
    
    public virtual int  GetTotalDoughnutsSpawned ()
    {
        return m_iTotalCollectsSpawned[0];
    }
    
    public virtual int  GetTotalPiesSpawned ()
    {
        return m_iTotalCollectsSpawned[1];
    }
    
    public virtual int  GetTotalCakesSpawned ()
    {
        return m_iTotalCollectsSpawned[2];
    }
	/////////////////////////////////////
	// CALLBACK FUNCTIONS ///////////////
	/////////////////////////////////////
	
	public virtual void  GameStartCallFromPreLoader ()
	{
		// The sprite manager is found by name here and passed to every ActivateGroup call, so this
		// has to run before StartGame, an event transition or a reset.
		_spriteManagerReference = GameObject.Find("SpriteManagerEventsPreFab");
        _mySpriteManager = (SpriteManager)_spriteManagerReference.GetComponent("SpriteManager");
	
		// With the dialog shown, the countdown waits for HowToPlayScreenComplete; otherwise the
		// dialog is dismissed and the countdown starts at once.
		if (m_bShowHowToPlayDialog == true)
			ShowHowToPlayDialog();
		else
		{
			HideHowToPlayScript();
			StartGameCountdown();
		}
	}

	// add pathed object to list of pathed objects
	public virtual void  AddToPathedObjList ( GameObject inObj  )
	{
		activePathedObjectList.Add(inObj);
	}

	//////////////////////////////////////////////////
	// remove pathed object to list of pathed objects
	public virtual void  RemFromPathedObjList ( GameObject inObj  )
	{
		// Linear search by reference equality; an object that is not in the list is ignored.
		bool bFound = false;
		int i = 0;
		// At most the first matching entry is removed. Duplicate entries stay and will keep the
		// event wait open.
		for (i = 0; i < activePathedObjectList.Count; i++)
			if (activePathedObjectList[i] == inObj)
			{
				bFound = true;
				break;
			}
			
		if (bFound == true)
			activePathedObjectList.RemoveAt(i);
	}
	
	
	/////////////////////////////////////////////////
	///////BEGIN MUSIC  HANDLE ASPECTS//////////////
	/////////////////////////////////////////////////
	public virtual void  SetAudioEnabled ( bool isEnabled  )
	{
		// The flag also decides whether GameStartCountdownComplete fades the music in.
		m_bAudioEnabled = isEnabled;
	
		StinkyAnim spritScpt = (StinkyAnim)StinkySprite.GetComponent("StinkyAnim");
		spritScpt.SetAudioEnabled(m_bAudioEnabled);
	}

	/////////////////////////////////////////////////
	// Hide But dont destroy
	/////////////////////////////////////////////////
	public virtual void  HideHowToPlayScript ()
	{
		HowToPlayScript howToScpt = (HowToPlayScript)m_goActualSpawnedHowToOj.GetComponent("HowToPlayScript");
		howToScpt.Die();
	}

	/////////////////////////////////////////////////
	// display How to play dialog + center
	/////////////////////////////////////////////////
	public virtual void  ShowHowToPlayDialog ()
	{
		HowToPlayScript howToScpt = (HowToPlayScript)m_goActualSpawnedHowToOj.GetComponent("HowToPlayScript");
		howToScpt.MoveToHealth();
	}

	/////////////////////////////////////////////////
	// called when the how to play dialog completes
	/////////////////////////////////////////////////
	public virtual void  HowToPlayScreenComplete ()
	{
		// Clearing the flag makes any later GameStartCallFromPreLoader skip the dialog.
		m_bShowHowToPlayDialog = false;
		StartGameCountdown();
	}
	/////////////////////////////////////////////////
	// startGameCountdown
	/////////////////////////////////////////////////
	public virtual void  StartGameCountdown ()
	{
		m_StartGamePreviousTime = 0;
		StartGameCountdownScript countDownScpt = (StartGameCountdownScript)GameStartCountdownController.GetComponent("StartGameCountdownScript");
		countDownScpt.StartCountdown(m_fCountDownLength);
		// Keeps Update idle while the countdown runs; GameStartCountdownComplete leads to
		// StartGame, which sets it back to true.
		m_bGameStarted = false;
	}

	/////////////////////////////////////////////////
	// startGameCountdown
	/////////////////////////////////////////////////
	public virtual void  GameStartCountdownComplete ()
	{
		// A Unity object tests false when it is missing or destroyed, so in that case the pause
		// button tween is skipped.
		if (PauseButton)
		iTween.MoveTo(PauseButton, iTween.Hash("y", 0.06f, "time", 1, "easetype", "easeOutQuad"));
		if (m_bAudioEnabled == true)
			MusicScpt.MusicFadeIn();
		StartGame();
	}
	/////////////////////////////////////////////////
	// DEBUG force bump move speed
	/////////////////////////////////////////////////
	public virtual void  ForceBumpMoveSpeed ()
	{
		// Adds 2 up to a cap of 20, then wraps to 3: 18 becomes 20, while 19 or 20 become 3
		// because adding 2 would pass 20.
		m_fFallSpeed = (m_fFallSpeed + 2 <= 20) ? (m_fFallSpeed + 2) : 3;
		DEBUG_FORCE_SPEED_CHANGE = true;
	}

	////////////////////////////////////////////////
	// called by player class adds just 1
	// will not update if condom is on
	// will not update if death is active
	////////////////////////////////////////////////
	public virtual void  ExternalSetAndUpdateFallSpeed ( float newSpeed )
	{
		m_fFallSpeed = newSpeed;
		// Only the active group is told; ResetToStoredFallSpeedAndUpdate also updates its
		// neighbours.
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.UpdateFallSpeed(m_fFallSpeed);
	}

	////////////////////////////////////////////////
	// not currently used (used for when 
	// magnet used and active group should spawn 
	// certain doughnuts and cakes to maximize number collected
	////////////////////////////////////////////////
	public virtual void  SpawnSpecificLevelsForMagnetPU ( bool shouldSpawn  )
	{
		GroupControllerScript groupScpt = (GroupControllerScript)m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.SpawnMagnetSpecificLevels( shouldSpawn );
	}

	public virtual void  SetGroundPoundActive ( bool isActive  )
	{
		m_bGroundPoundActive = isActive;
	}

    public virtual bool GetGroundPoundActive ()
    {
        return m_bGroundPoundActive;
    }

	////////////////////////////////////////////////
	// called by stinkyEnemyScript when Death trophy is collected
	////////////////////////////////////////////////
	public virtual void  StoreLastFallSpeed ()
	{
		m_StoredFallSpeed = m_fFallSpeed;
	}

	////////////////////////////////////////////////
	// called by player class after death every time 
	////////////////////////////////////////////////
	public virtual void  ResetToStoredFallSpeedAndUpdate ()
	{
		m_fFallSpeed = m_StoredFallSpeed;

		// only change if current active is > 0 so we dont change the first because it is 0 and will spawn off screen
		{
			//change previous visble level
			if (m_iActiveGroup>0)
			{
				GroupControllerScript  prevgroupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup-1].GetComponent("GroupControllerScript");
				prevgroupScpt.UpdateFallSpeed(m_fFallSpeed);
			}
			
			//change current visble level
			GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
			GroupControllerScript  groupScpt2 = null;
			if (m_iActiveGroup<9)
				groupScpt2 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup+1].GetComponent("GroupControllerScript");
			groupScpt.UpdateFallSpeed(m_fFallSpeed);
			if (groupScpt2 != null)
				groupScpt2.UpdateFallSpeed(m_fFallSpeed);
		}
	}

	/////////////////////////////////////////////////
	// start game
	/////////////////////////////////////////////////
	public virtual void  StartGame ()
	{
		// start timer
		m_StartGamePreviousTime = 0;
		
		// Only groups after the active one are disabled; earlier groups are left as they are.
		GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.ActivateGroup(_mySpriteManager, m_fFallSpeed);

	    for (int i = m_iActiveGroup + 1; i < m_gos_GroupTypes.Length; i++)
    		m_gos_GroupTypes[i].SetActiveRecursively(false);

		m_bGameStarted = true;
	}
	
	
	bool m_bUpdateZForGameOver1;
	bool m_bUpdateZForGameOver2;
	/////////////////////////////////////////////////
	// main update
	/////////////////////////////////////////////////
	public virtual void  Update ()
	{
		if (m_bGameStarted == false)
			return ;
		
		// Game-over branch. The second flag makes this body run once: it snaps Stinky to y 6.66
		// and tweens it, and the tween's completion calls GameOver1 on this object. While the
		// first flag is set, no score checks happen.
		if (m_bUpdateZForGameOver1)
		{
			if (m_bUpdateZForGameOver2 == false)
			{
				Vector3 stinkyPosition = Stinky.transform.position;
				stinkyPosition.y = 6.66f;
				Stinky.transform.position = stinkyPosition;
				iTween.MoveTo(Stinky, iTween.Hash("x", 0.5f, "z", 0, "time", 0.75f, "easetype", "Linear", "oncompletetarget", gameObject, "onComplete", "GameOver1"));
				m_bUpdateZForGameOver2 = true;
			}
		}
		else if (m_bIsWaitingForEventCompleteCallback == true)
		{
			// Polled every frame until the list is empty.
			if (activePathedObjectList.Count == 0)
			InformOfEventComplete();
		}
		else
		{
			if (DEBUG_FORCE_SPEED_CHANGE)// temp add
			{
				DEBUG_FORCE_SPEED_CHANGE = false;
				GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
				groupScpt.UpdateFallSpeed(m_fFallSpeed);
			}
			
			// The score is read from m_go_Points on every running frame.
			ScoreControllerScript scorecontroller  = (ScoreControllerScript)m_go_Points.GetComponent("ScoreControllerScript");
			
			/////////////////////////////////////////////
			// Get If score passes advance defined in the editor
			/////////////////////////////////////////////
			if (scorecontroller.GetScore() > m_iLevelAdvanceValues[m_iActiveGroup])
			{
				GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");

				// An event level does not advance at once. Its group is told to wait and to report
				// path completion, and the advance happens in InformOfEventComplete once the list
				// is empty.
				if (groupScpt.GetActiveLevelName() == "event")
				{
					m_bIsWaitingForEventCompleteCallback = true;
					groupScpt.GameWaitingForLevelComplete();
					groupScpt.TellActiveLevelToInformGameOfPathComplete();
				}
				else
				{
					// The index is raised first, so m_iActiveGroup-1 below refers to the group
					// being left.
					++m_iActiveGroup;
	
					// activate the next group
					m_gos_GroupTypes[m_iActiveGroup].SetActiveRecursively(true);
	
					// deactivate the prev group
					GroupControllerScript  groupScpt1 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup-1].GetComponent("GroupControllerScript");
					groupScpt1.DeactivateGroup();
	
					// activate next groups level :: start moving
					GroupControllerScript  groupScpt2 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
					groupScpt2.ActivateGroup(_mySpriteManager, m_fFallSpeed);
	
						
						// The previous group is parked at y = index * 0.05, so at new index 3 it
						// sits at 0.15; the new group is placed at 0.5.
						float ylerpval = 0 - m_iActiveGroup * 0.05f;
						ylerpval *= -1;

						Vector3 prevPos = m_gos_GroupTypes[m_iActiveGroup-1].transform.position;
						prevPos.y = ylerpval; // slide prev screenage in
						m_gos_GroupTypes[m_iActiveGroup-1].transform.position = prevPos;

						Vector3 curPos = m_gos_GroupTypes[m_iActiveGroup].transform.position;
						curPos.y = 0.5f; // slide new screenage in
						m_gos_GroupTypes[m_iActiveGroup].transform.position = curPos;
	
						StartCoroutine( runScreenage());
				}
			}
		}
	}

	/////////////////////////////////////////////////
	// shows level end stats, ends the music and
	// moves the active group away
	/////////////////////////////////////////////////
	public virtual IEnumerator  runScreenage ()
	{
		// The level-end stats run as a coroutine on LvlEndScpt. After 3 seconds the music is ended
		// and the newly active group tweens to z 51.62 over 11 seconds; iTween then calls
		// TransitionTweenComplete on that group's object.
		LvlEndScpt.StartCoroutine(LvlEndScpt.StartScreenage(m_iActiveGroup));
		yield return new WaitForSeconds(3);
		MusicScpt.ItsTimeToEndTheMusic(m_iActiveGroup);
		AudioScpt.StopTheMusic(0);
		iTween.MoveTo(m_gos_GroupTypes[m_iActiveGroup], iTween.Hash("z", 51.62f, "time", 11f, "onComplete", "TransitionTweenComplete", "easetype", "linear"));
		// Runs after the 3-second wait, so paths registered during that time are dropped too.
		activePathedObjectList.Clear();
	}
	
	////////////////////////////////////////////////
	// called by event path when pathed geometry
	// completes its move
	////////////////////////////////////////////////
	public virtual void  InformOfEventComplete ()
	{
		// Cleared first so that Update goes back to score checks, now against the new group's
		// threshold.
		m_bIsWaitingForEventCompleteCallback = false;
		
		{
				++m_iActiveGroup;
				
				// activate the next group
				m_gos_GroupTypes[m_iActiveGroup].SetActiveRecursively(true);
				
				// deactivate the prev group
				GroupControllerScript  groupScpt1 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup-1].GetComponent("GroupControllerScript");
				groupScpt1.DeactivateGroup();
				
				// activate next groups level :: start moving
				GroupControllerScript  groupScpt2 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
				groupScpt2.ActivateGroup(_mySpriteManager, m_fFallSpeed);
				
				float ylerpval = 0 - m_iActiveGroup * 0.05f;
				ylerpval *= -1;

				Vector3 prevPos = m_gos_GroupTypes[m_iActiveGroup-1].transform.position;
				prevPos.y = ylerpval; // slide prev screenage in
				m_gos_GroupTypes[m_iActiveGroup-1].transform.position = prevPos;

				Vector3 curPos = m_gos_GroupTypes[m_iActiveGroup].transform.position;
				curPos.y = 0.5f; // slide new screenage in
				m_gos_GroupTypes[m_iActiveGroup].transform.position = curPos;
				
				// The perfect-level trophies are saved only when index 8 or 9 is reached through
				// this event path; the direct advance in Update does not save them.
				if (m_iActiveGroup == 8)
				{
					GameObject trophyTrackGameObj = GameObject.Find("TrophyStats");
					TrophyTrackerScript trophyTrackScpt = (TrophyTrackerScript)trophyTrackGameObj.GetComponent("TrophyTrackerScript");
					trophyTrackScpt.StartCoroutine(trophyTrackScpt.SavePerfectLevel("Burning River"));
				}
				if (m_iActiveGroup == 9)
				{
					GameObject trophyTrackGameObj = GameObject.Find("TrophyStats");
					TrophyTrackerScript trophyTrackScpt = (TrophyTrackerScript)trophyTrackGameObj.GetComponent("TrophyTrackerScript");
					trophyTrackScpt.StartCoroutine(trophyTrackScpt.SavePerfectLevel("Gated Community"));
				}
				StartCoroutine( runScreenage());
		}
	}
	
	////////////////////////////////////////////////
	// manual removal of the previous group's
	// geometry so its textures get released
	////////////////////////////////////////////////
	public virtual void  KillPrevGroup ()
	{
		// Only valid when m_iActiveGroup is at least 1, since index -1 would be out of range.
		Destroy (m_gos_GroupTypes[m_iActiveGroup-1]); // remove geometry
	}

	////////////////////////////////////////////////
	// resets all game values and game components
	// used when game restart triggered after game over
	////////////////////////////////////////////////
	public virtual void  ResetAllGameComponents ()
	{
		// Slides the game-over UI back up to y 1.6 after a 0.5 second delay.
		iTween.MoveTo(GameOverUIController, iTween.Hash("y", 1.6f, "delay", 0.5f));
		////////////////////////////////////////
		// reset all pregen info
		////////////////////////////////////////
		MasterSpritePreLoadContainer spawnpreloadscript  =  (MasterSpritePreLoadContainer)gameObject.GetComponent("MasterSpritePreLoadContainer");
		spawnpreloadscript.ResetAllPreLoadEntities();

        // Every group is reset before the index goes back to 0, so group 0 is reactivated from a
        // clean state below.
        for (var i=0 ; i < m_gos_GroupTypes.Length; ++i)
        {
            GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[i].GetComponent("GroupControllerScript");
            groupScpt.ResetForReplay();
        }
			m_iActiveGroup = 0;
	
		// reset lifebar
		GameObject lifecontroller  = GameObject.Find("StinkyLifeBar");
		HealthControllerScript healthScpt  = (HealthControllerScript)lifecontroller.GetComponent("HealthControllerScript");
		// Life is restored to its maximum and the bar is redrawn.
		healthScpt.m_iStinkyLife = (int)healthScpt.m_iMaxStinkyLife;
		healthScpt.updateLifeBar();
		
		// reset stinky stats
		StinkyEnemyHitHandler  stinkyScpt = (StinkyEnemyHitHandler)Stinky.GetComponent("StinkyEnemyHitHandler");
		stinkyScpt.GameRestart();
	
	
		// reset game score
		ScoreControllerScript  scorecontrollerscpt = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
		scorecontrollerscpt.GameRestart();
		
		
		// start group management
		m_fFallSpeed = 1;
		// Group 0 is restarted at speed 1. Unlike StartGame, this does not disable later groups
		// and does not touch m_bGameStarted.
		GroupControllerScript  groupScpt2 = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt2.ActivateGroup(_mySpriteManager, m_fFallSpeed);
	
		// reset active vars
		m_NumConsecutiveCollections = 0;
		// Clearing both flags lets Update resume normal play and lets a later GameOver run its
		// tween sequence again.
		m_bUpdateZForGameOver1 = m_bUpdateZForGameOver2 = false;
	}


	/////////////////////////////////////////////////
	// required game over intervention
	/////////////////////////////////////////////////
	public virtual void  GameOver ()
	{
		// The iPhone branch does nothing; only Android closes the timed event and logs the game
		// over.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
		}
		else if (Application.platform == RuntimePlatform.Android) 
    	{
			FlurryAndroid.endTimedEvent("(droid) Game Play Timer");
			FlurryAndroid.logEvent("(droid) PlayerGameOver",false);
    	}

		// Save current trophy data
		GameObject trophyTrackGameObj = GameObject.Find("TrophyStats");
		TrophyTrackerScript trophyTrackScpt = (TrophyTrackerScript)trophyTrackGameObj.GetComponent("TrophyTrackerScript");
		trophyTrackScpt.SaveCollectVals();

		if (m_iActiveGroup == 9)
		{
			// Only group index 9 has this background notified of the death.
			GameObject hell3LevelUV = GameObject.Find("Hell3_LevelUVanimBackground");
			UVAnimForBK hell3bkScpt  = (UVAnimForBK)hell3LevelUV.GetComponent("UVAnimForBK");
			hell3bkScpt.youDead();
		}
		
		MusicScpt.SongsDone();

		// The group and the player are stopped before m_bUpdateZForGameOver1 is set; the next
		// Update then starts the tween chain.
		GroupControllerScript  groupScpt = (GroupControllerScript) m_gos_GroupTypes[m_iActiveGroup].GetComponent("GroupControllerScript");
		groupScpt.GameOver();
		
		// remove physics
		StinkyEnemyHitHandler  stinkyScpt = (StinkyEnemyHitHandler)Stinky.GetComponent("StinkyEnemyHitHandler");
		stinkyScpt.GameOver();
	
	
		PlayerMoveScript  playerScpt = (PlayerMoveScript)Stinky.GetComponent("PlayerMoveScript");
		playerScpt.ForceVelocityToZeroAndLock();
		playerScpt.SetHeightCheck(false);
		m_bUpdateZForGameOver1 = true;
	}
	
	/////////////////////////////////////////////////
	// GameOver1
	/////////////////////////////////////////////////
	public virtual void  GameOver1 ()
	{
		
		// Second step of the chain: a short 0.15 second move whose completion calls GameOver2,
		// which drops z to -11 with an easeInBack curve and then calls GameOver3.
		iTween.MoveTo(Stinky, iTween.Hash("x", 0.5f, "z", 0f, "time", 0.15f, "easetype", "linear", "oncompletetarget", gameObject, "onComplete", "GameOver2"));
	}
	
	/////////////////////////////////////////////////
	// GameOver2
	/////////////////////////////////////////////////
	public virtual void  GameOver2 ()
	{
		{
				iTween.MoveTo(Stinky, iTween.Hash("z", -11f, "time", 1f, "easetype", "easeInBack", "oncompletetarget", gameObject, "onComplete", "GameOver3"));
		}
	}
	
	/////////////////////////////////////////////////
	// GameOver3
	/////////////////////////////////////////////////
	public virtual void  GameOver3 ()
	{
			// Last step: shows the game-over UI, slides the pause button down and the UI in after
			// a 1 second delay, then settles the scores.
			GameOverUIController.SetActiveRecursively(true);

			iTween.MoveTo(PauseButton, iTween.Hash("y", -0.05f, "time", 0.15f, "easetype", "easeOutQuad"));
	
			iTween.MoveTo(GameOverUIController, iTween.Hash("y", 0, "delay", 1));
			
			HandleHighScores();
	}
	/////////////////////////////////////////////////
	// Sets high score if needed updating last score
	// etc
	/////////////////////////////////////////////////
	public virtual void  HandleHighScores ()
	{
		ScoreControllerScript  scorecontrollerscpt = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
		// Must run before GetScore, so that the transferred points are included in the score.
		scorecontrollerscpt.GameOver(); // transfers temp points to real points

		var score = scorecontrollerscpt.GetScore();
	
		// Reads 0 when no high score has been stored yet.
		var highscore = PlayerPrefs.GetInt("HighScore",0);
	
		
		bool hasBeatScore = false;
		

		gameOverUIScpt = (GameOverUIMasterScript)GameOverUIController.GetComponent("GameOverUIMasterScript");
		// Starts the message empty; it is replaced below only when a new high score is set.
		gameOverUIScpt.StartCoroutine(gameOverUIScpt.DisplayBeatPreviousScore(""));
		gameOverUIScpt.UpdateStinkySprites(m_iActiveGroup);
		
		//first time
		if ((highscore < score))
		{
			hasBeatScore = true;
			PlayerPrefs.SetInt("HighScore", score);
			highscore = score;
			
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			GameCenterBinding.reportScore(highscore , "Down_The_HatchHighScoreBoard");
			
			gameOverUIScpt.StartCoroutine(gameOverUIScpt.DisplayBeatPreviousScore("New High Score!"));
		}
			
		gameOverUIScpt.SetLastScoreText(score);
		gameOverUIScpt.SetHighScoreText(highscore);
	}
	
	/////////////////////////////////////////////////
	// Handle multiplier calculations
	/////////////////////////////////////////////////
	public virtual void  HandleMultiplier ( bool isCollectible  )
	{
		// A collectible extends the streak; anything else zeroes it and asks updateMultiplier to
		// reset.
		if (isCollectible == true)
		{
			m_NumConsecutiveCollections++;
			updateMultiplier(false);
		}
		// on temp kill
		else // if NOT collectible
		{
			m_NumConsecutiveCollections = 0;
			updateMultiplier(true);
		}
	}

	////////////////////////////////////////////////
	// Update multiplier :: if shouldReset == true
	// then Multiplier navigates from 2x down TO 1x
	////////////////////////////////////////////////
	public virtual void  updateMultiplier ( bool shouldReset  )
	{
		var    modFound = false;
		var    multVal = 1;
		var    i = 0;
		var    range = 0;

		// Matches only exact cumulative boundaries, taking the first match. With values {5,5,10}
		// and amounts {2,3,4}, a streak of 10 skips 5, matches at i = 1, sends multiplier 3 and
		// raises the ground pound level. A streak of 7 matches nothing, so nothing is sent.
		for (i = 0; i < m_iPointModifierValues.Length; ++i)
		{
			range += m_iPointModifierValues[i];
					
			if (m_NumConsecutiveCollections == range)
			{
				// With ground pound active, a matched boundary still ends the loop but changes
				// nothing.
				if (!m_bGroundPoundActive)
				{
				multVal = m_iPointModifierAmounts[i];
				modFound = true;
				
				PlayerMoveScript  playerScpt = (PlayerMoveScript)Stinky.GetComponent("PlayerMoveScript");
				playerScpt.AdvanceGroundPoundLevelByOne();
				}
				break;
			}
		}
		

			
		// A reset sends multiplier 1 only when ground pound is inactive; during ground pound no
		// reset is sent to the score controller.
		if (shouldReset == true)
		if ( !m_bGroundPoundActive)
		{
			m_NumConsecutiveCollections = 0;
			multVal = 1;
			modFound = true;
		}
				
			if (modFound == true)
			{
				ScoreControllerScript  scorecontroller = (ScoreControllerScript)ScoreController.GetComponent("ScoreControllerScript");
				scorecontroller.SetModifier(multVal, shouldReset);
			}
	}


	/////////////////////////////////////////////////
	// called when pause pressed from SettingsPopUpClose
	/////////////////////////////////////////////////
	public virtual void  PausePressed ()
	{
		// Each call toggles the pause state; a time scale of 0 stops scaled time, and the saved
		// value returns on the next call.
		m_bGameIsPaused = !m_bGameIsPaused;
	
		if (m_bGameIsPaused == true)
		{
			m_fPrevTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		else
		Time.timeScale = m_fPrevTimeScale;
	}
		
	
	/////////////////////////////////////////////////
	// called by SpawnedEnemyScript
	/////////////////////////////////////////////////
	public virtual void  HandleAchievements ( string typeOfCollision  )
	{
	}

	public virtual void  Main ()
	{
		// Finds the level-end stats object that Start reads to get LvlEndScpt.
		LevelDisplayStuff = GameObject.Find("LevelEndStats");
	}
}
