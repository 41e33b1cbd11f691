using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelEndScript : MonoBehaviour
{
	public GameObject m_go_TrophyStats;
	private TrophyTrackerScript trophyScrpt;
	public GameObject m_go_LevelNameContainer;
	public GUIText m_go_LevelNameText;
	public GameObject m_go_DonutScoreContainer;
	public GUIText m_go_DonutText;
	public GameObject m_go_PieScoreContainer;
	public GUIText m_go_PieText;
	public GameObject m_go_CakeScoreContainer;
	public GUIText m_go_CakeText;
	
	private int m_iDonutScore;
	private int m_iPieScore;
	private int m_iCakeScore;
	
	private int m_iStoredActiveGroup;
	private int m_iDonutStored;
	private int m_iPieStored;
	private int m_iCakeStored;
	
	private bool m_bGameActive = true;
	
	private float m_fDonutDial;
	private float m_fPieDial;
	private float m_fCakeDial;

	private int DonutRounded;
	private bool m_bDonutIncrease;
	
	private int PieRounded;
	private bool m_bPieIncrease;
	
	private int CakeRounded;
	private bool m_bCakeIncrease;
	
	private float previousDonutRounded = 0.99f;// This is so that we can compare the present score to the last value that was played from the SFX.
	private float previousPieRounded = 0.99f;
	private float previousCakeRounded = 0.99f;
	
	// Level Names
	public string Level1Name = "Scary Skies";
	public string Level2Name = "Sewer Central";
	public string Level3Name = "Shroom Town";
	public string Level4Name = "Black Wood";
	public string Level5Name = "Cave City";
	public string Level6Name = "Mole Town";
	public string Level7Name = "BeetleVille";
	public string Level8Name = "Burning River";
	public string Level9Name = "Gated Community";
	public string Level10Name = "Home";
	public string Level11Name = "Sweet Home";
	
	//Speed of score increment, keep Delay times and scoreIncreaseSpeed as multiples/divisions.
	public float scoreIncreaseSpeed = 2; 
	
	// Time Controls
	public float LevelStatsDelay = 1;
	// The banner leaves with the last counter's panel, once the cake counter has read the totals
	// that EndLevelScreen clears.
	public float LevelNameTime = 12;
	
	/// <summary>
	/// Counters start 2, 4 and 6 seconds after the banner and stay up 6.5, 4.75 and 3 seconds, so
	/// all three panels leave around the same time.
	/// </summary>
	public float DonutStatStart = 2;
	public float DonutStatTime = 6.5f;
	
	public float PieStatStart = 4;
	public float PieStatTime = 4.75f;
	
	public float CakeStatStart = 6;
	public float CakeStatTime = 3;
	
	//Test bool
	public bool testSpawn;
	public bool m_bDnutPerfect;
	public bool m_bDnutScoreToggle; // This is so that we know if we need to update the score or not
	
	public bool m_bPiePerfect;
	public bool m_bPieScoreToggle;
	
	public bool m_bCakeScoreToggle;
	public bool m_bCakePerfect;
	
	public bool m_bGetPerfect;
	
	public int ttld;
	public int ttlp;
	public int ttlc;	
	public GameObject AudManager;
	public AudioManager AudioScpt;
	
	//Here's the fun!!!
	public void Start()
	{
		AudioScpt = (AudManager.GetComponent("AudioManager") as AudioManager);
		trophyScrpt = (m_go_TrophyStats.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
	}
	
	/// <summary>
	/// Runs the whole end screen for one level group: waits LevelStatsDelay, sets the name, shows
	/// the name banner, then after 3 seconds starts the three counters, each with its own further
	/// delay.
	/// </summary>
	public IEnumerator StartScreenage(int m_iActiveGroup)
	{
		m_iStoredActiveGroup = m_iActiveGroup;
		
		yield return new WaitForSeconds(LevelStatsDelay);
		
		// Groups outside 1 to 11 leave the name text unchanged.
		switch (m_iActiveGroup)
		{
			case 1: m_go_LevelNameText.text = Level1Name; break;
			case 2: m_go_LevelNameText.text = Level2Name; break;
			case 3: m_go_LevelNameText.text = Level3Name; break;
			case 4: m_go_LevelNameText.text = Level4Name; break;
			case 5: m_go_LevelNameText.text = Level5Name; break;
			case 6: m_go_LevelNameText.text = Level6Name; break;
			case 7: m_go_LevelNameText.text = Level7Name; break;
			case 8: m_go_LevelNameText.text = Level8Name; break;
			case 9: m_go_LevelNameText.text = Level9Name; break;
			case 10: m_go_LevelNameText.text = Level10Name; break;
			case 11: m_go_LevelNameText.text = Level11Name; break;
		}
		
		m_iDonutScore = trophyScrpt.donutCount; 
		m_iPieScore = trophyScrpt.pieCount;
		m_iCakeScore = trophyScrpt.cakeCount;
		
		// Shows the values stored from the previous level screen until each counter starts
		// counting.
		m_go_DonutText.text = "Donuts: \t" + m_iDonutStored;
		m_go_PieText.text = "Pies:\t\t" + m_iPieStored;
		m_go_CakeText.text = "Cakes: \t" + m_iCakeStored;
		
		StartCoroutine(StartLevelScreenMoving());
		yield return new WaitForSeconds(3);
		StartCoroutine(StartDonutScoreMoving());
		StartCoroutine(StartPieScoreMoving());
		StartCoroutine(StartCakeScoreMoving());
	}
	
	public IEnumerator StartLevelScreenMoving()
	{
		m_go_LevelNameContainer.SetActiveRecursively(true);
		
		iTween.MoveTo(m_go_LevelNameContainer, iTween.Hash("y",0.72f, "time",.5f, "easetype", "easeInOutQuad"));
		yield return new WaitForSeconds(LevelNameTime);
		// When the banner has moved off screen, EndLevelScreen resets the collectible totals and
		// the dials for the next level.
		iTween.MoveTo(m_go_LevelNameContainer, iTween.Hash("y",1.12f, "time",.5f, "onComplete", "EndLevelScreen", "onCompleteTarget",gameObject, "easetype", "easeInOutQuad"));

		// Resetting here lets the tick sound play again from 1 on the next screen.
		previousDonutRounded = 0.99f;// This is so that we can compare the present score to the last value that was played from the SFX.
		previousPieRounded = 0.99f;
		previousCakeRounded = 0.99f;
	}
	
	/// <summary>
	/// Called by iTween when the level name has left the screen; clears the collected and spawned
	/// counts kept elsewhere and hides the banner.
	/// </summary>
	public void EndLevelScreen()
	{
		GameObject go = GameObject.Find("TrophyStats");
		TrophyTrackerScript trScrpt = (go.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
		trScrpt.ResetTotalCollectibles();
		
		GameObject go2 = GameObject.Find("GameController");
		GroupManagerScript gmScrpt = (go2.GetComponent("GroupManagerScript") as GroupManagerScript);
		gmScrpt.ResetTotalCollectsSpawned();
		
		
		m_fDonutDial = 0;
		m_fPieDial = 0;
		m_fCakeDial = 0;
		m_go_LevelNameContainer.SetActiveRecursively(false);

	}
	
	
	// what can i say? these are my MOVING UP sequences
	public IEnumerator StartDonutScoreMoving()
	{
		yield return new WaitForSeconds(DonutStatStart);
		
		// The counter only starts after the panel reaches its position, through the onComplete
		// callback.
		iTween.MoveTo(m_go_DonutScoreContainer, iTween.Hash("y",0, "time",.5f, "onComplete", "StartDonutCountdown", "onCompleteTarget",gameObject, "easetype", "easeInOutQuad"));
		yield return new WaitForSeconds(DonutStatTime);
		iTween.MoveTo(m_go_DonutScoreContainer, iTween.Hash("y",-0.5f, "time",.5f, "easetype", "easeInOutQuad"));
	}
	 
	 //score++++++++
	 public void StartDonutCountdown()
	 {
	 	m_bDnutScoreToggle = true;
	 	m_bDonutIncrease = true;
	 }
	 
	// ALRIGHT LET'S MOVE ON TO DA PIES!!! BIG STEP, hopefully this counter won't move as fast....
	public IEnumerator StartPieScoreMoving()
	{
		yield return new WaitForSeconds(PieStatStart);
		
		iTween.MoveTo(m_go_PieScoreContainer, iTween.Hash("y", 0, "time",.5f, "onComplete", "StartPieCountdown", "onCompleteTarget", gameObject, "easetype", "easeInOutQuad"));
		yield return new WaitForSeconds(PieStatTime);
		
		// HEAVE HO! MOVED PAST THE LINE!
		iTween.MoveTo(m_go_PieScoreContainer, iTween.Hash("y", -.5f, "time",.5f, "easetype", "easeInOutQuad"));
	}
	
	//score++++++++
	public void StartPieCountdown (){
		m_bPieScoreToggle = true;
		m_bPieIncrease = true;
	}
	
	//LAST ONE TO MOVE UP>>> CAKES TOO DID I REALLY SAY CAKES TWICE? YEAH!!!!!!!!!!!
	public IEnumerator StartCakeScoreMoving()
	{
		yield return new WaitForSeconds(CakeStatStart);
		
		iTween.MoveTo(m_go_CakeScoreContainer, iTween.Hash("y", 0, "time",.5f, "onComplete", "StartCakeCountdown", "onCompleteTarget", gameObject, "easetype", "easeInOutQuad"));
		yield return new WaitForSeconds(CakeStatTime);
		
		// WE'RE OUT OF THE GATE NOW!! PLEASE STAND BY....
		iTween.MoveTo(m_go_CakeScoreContainer, iTween.Hash("y", -.5f, "time",.5f, "easetype", "easeInOutQuad"));
	}
	
	//score++++++++
	public void StartCakeCountdown()
	{
	 	m_bCakeScoreToggle = true;
		m_bCakeIncrease = true;
	}
	
	// AND FINALLY WE HAVE.... WHAT I LIKE TO CALL - THE ADD 1'S TEST HOW HIGH CAN YOU GEEEET??
	public void Update()
	{
		// Only one counter advances per frame, donuts first, then pies, then cakes, because of the
		// else-if chain; a later counter waits until the earlier one clears its Increase flag.
		if (m_bDonutIncrease)
		{
			// Update the score first
			if (m_bDnutScoreToggle)
			{
				m_bDnutScoreToggle = false;
				
				// The current score
				GameObject go = GameObject.Find("TrophyStats");
				TrophyTrackerScript trScrpt = (go.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
				
				m_iDonutScore = trScrpt.GetDoughnutsCollected();
				
				// Get the Total collectibles from the GameController.
				GameObject go2 = GameObject.Find("GameController");
				GroupManagerScript gmScrpt = (go2.GetComponent("GroupManagerScript") as GroupManagerScript);
				ttld = gmScrpt.GetTotalDoughnutsSpawned();
				
				// If the Collected is greater than the total spawned, set Total to the Collect
				if (m_iDonutScore >= ttld)
				{
					ttld = m_iDonutScore;
				}
				else if (ttld < 0)// Otherwise, set the max to 0
				{
					ttld = 0;
				}
			}
			
			// The dial climbs by score * deltaTime / scoreIncreaseSpeed each frame, so every
			// counter takes scoreIncreaseSpeed seconds however big the score is; with speed 2 and
			// 40 donuts it adds about 0.33 per frame at 60 fps.
			float points = (Time.deltaTime / (scoreIncreaseSpeed));
			float xchange = (m_iDonutScore * points);

			m_fDonutDial += xchange;
			
			// When the dial overshoots it is snapped to the exact score, so the final text always
			// shows the true count and the stored value is a whole number.
			if (m_fDonutDial >= m_iDonutScore)
			{
				m_fDonutDial = m_iDonutScore;
				DonutRounded = (int)Mathf.Ceil(m_fDonutDial);
				
				m_iDonutStored = DonutRounded;
				
				m_go_DonutText.text = "Donuts: \t" + DonutRounded + " \\ " + ttld;
				
				m_bDonutIncrease = false;
				
				// Donuts count as perfect at >= total, while pies and cakes need an exact match;
				// ttld was already raised to the score above, so here the two tests behave the
				// same.
				if (DonutRounded >= ttld)
				{
					m_bDnutPerfect = true;
				}
				return;
			}
			else
			{
				
				// A zero total marks the counter perfect straight away, so a level that spawned no
				// donuts does not block the perfect result.
				if (ttld == 0)
				{
					m_bDnutPerfect = true;
				}
				DonutRounded = (int)Mathf.Ceil(m_fDonutDial);
				// if the the number has changed from before, 
				if (DonutRounded > previousDonutRounded)
				{
					// save the value of the number using global variable
					
					previousDonutRounded = DonutRounded;
					// use the variation sound
					AudioScpt.PlayPoint();
				}
				
				//ADD 1's script
				m_go_DonutText.text = "Donuts: \t" + DonutRounded + " \\ " + ttld;
			}
		}
		else if (m_bPieIncrease)
		{
			// Update the score first
			if (m_bPieScoreToggle)
			{
				m_bPieScoreToggle = false;
				
				GameObject go = GameObject.Find("TrophyStats");
				TrophyTrackerScript trScrpt = (go.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
				
				m_iPieScore = trScrpt.GetPiesCollected();
				
				// Get the Total Collected from the GameController.
				GameObject go2 = GameObject.Find("GameController");
				GroupManagerScript gmScrpt = (go2.GetComponent("GroupManagerScript") as GroupManagerScript);
				
				ttlp = gmScrpt.GetTotalPiesSpawned();
				
				// If the Collected is greater than the total spawned, set Total to the Collect
				if (m_iPieScore >= ttlp)
				{
					ttlp = m_iPieScore;
				}
				else if (ttlp < 0) // Otherwise, set the max to 0
				{
					ttlp = 0;
				}
			}
			
			
			
			float points = (Time.deltaTime / (scoreIncreaseSpeed));
			float xchange = (m_iPieScore * points);

			m_fPieDial += xchange;
			
			if (m_fPieDial >= m_iPieScore)
			{
				m_fPieDial = m_iPieScore;
				PieRounded = (int)Mathf.Ceil(m_fPieDial);
				
				m_iPieStored = PieRounded;
				
				m_go_PieText.text = "Pies:\t\t" + PieRounded + " \\ " + ttlp;
				m_bPieIncrease = false;
				
				if (PieRounded == ttlp)
				{
					m_bPiePerfect = true;
				}
				return;
			}
			else
			{
				
				if (ttlp == 0)
				{
					m_bPiePerfect = true;
				}
				PieRounded = (int)Mathf.Ceil(m_fPieDial);
				// if the the number has changed from before, 
				if (PieRounded > previousPieRounded)
				{
					// save the value of the number using global variable
					previousPieRounded = PieRounded;
					// use the variation sound
					AudioScpt.PlayPoint();
				}
				
				//ADD 1's script
				m_go_PieText.text = "Pies:\t\t" + PieRounded + " \\ " + ttlp;
			}
		}
		else if (m_bCakeIncrease)
		{
			// Update the score first
			if (m_bCakeScoreToggle)
			{
				m_bCakeScoreToggle = false;
				
				GameObject go = GameObject.Find("TrophyStats");
				TrophyTrackerScript trScrpt = (go.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
				
				m_iCakeScore = trScrpt.GetCakesCollected();
				
				// Get the Total Collected from the GameController.
				GameObject go2 = GameObject.Find("GameController");
				GroupManagerScript gmScrpt = (go2.GetComponent("GroupManagerScript") as GroupManagerScript);
				
				ttlc = gmScrpt.GetTotalCakesSpawned();
				
				// If the Collected is greater than the total spawned, set Total to the Collect
				if (m_iCakeScore >= ttlc)
				{
					ttlc = m_iCakeScore;
				}
				else if (ttlc < 0) // Otherwise, set the max to 0
				{
					ttlc = 0;
				}
			}
			
			float points = (Time.deltaTime / (scoreIncreaseSpeed));
			float xchange = (m_iCakeScore * points);

			m_fCakeDial += xchange;
			
			if (m_fCakeDial >= m_iCakeScore)
			{
				m_fCakeDial = m_iCakeScore;
				CakeRounded = (int)Mathf.Ceil(m_fCakeDial);
				
				m_iCakeStored = CakeRounded;
				
				m_go_CakeText.text = "Cakes: \t" + CakeRounded + " \\ " + ttlc;
				m_bCakeIncrease = false;
				
				if (CakeRounded == ttlc)
				{
					m_bCakePerfect = true;
				}
				
				// Only the cake counter sets m_bGetPerfect, so the perfect check below runs once,
				// after the last counter finishes.
				m_bGetPerfect = true;
				return;
			}
			else
			{
				
				if (ttlc == 0)
				{
					m_bCakePerfect = true;
				}
				CakeRounded = (int)Mathf.Ceil(m_fCakeDial);
				// if the the number has changed from before, 
				if (CakeRounded > previousCakeRounded)
				{
					// save the value of the number using global variable
					previousCakeRounded = CakeRounded;
					// use the variation sound
					AudioScpt.PlayPoint();
				}
				
				//ADD 1's script
				m_go_CakeText.text = "Cakes: \t" + CakeRounded + " \\ " + ttlc;
			}
				
		}
		
		if (m_bGetPerfect)
		{
			
			// All three flags are cleared on either branch so that a later level screen starts
			// from no perfect marks.
			if (m_bDnutPerfect == true && m_bPiePerfect == true && m_bCakePerfect == true)
			{
				m_bDnutPerfect = false;
				m_bPiePerfect = false;
				m_bCakePerfect = false;
				
				//If you collect all the points in the level you get a perfect score if not this doesnt run.
				
				// Get the Trophy Controller
				GameObject go3 = GameObject.Find("TrophyStats");
				// Perfect levels are saved only for groups 1 to 7; the saved key is the displayed
				// level name.
				if (m_iStoredActiveGroup < 8)
				{
					TrophyTrackerScript tScrpt = (go3.GetComponent("TrophyTrackerScript") as TrophyTrackerScript);
					tScrpt.StartCoroutine(tScrpt.SavePerfectLevel(m_go_LevelNameText.text));
				}
			}
			else
			{
				m_bDnutPerfect = false;
				m_bPiePerfect = false;
				m_bCakePerfect = false;
			}
			m_bGetPerfect = false;
		}
		
	}
	
	public void Main()
	{
		AudManager = GameObject.Find("AudioManager");
	}
}
