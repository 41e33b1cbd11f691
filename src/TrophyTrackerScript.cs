/*
 * Counts collected items and turns counts and level results into tiered trophies, each announced
 * by one sliding banner. GetNameForStats takes the name of a collected object and adds one to a
 * per-run count and a lifetime tally. When the tally equals a threshold for the first time, it
 * sets PlayerPrefs flags, reports to Game Center on iPhone and starts RunGUI. SavePerfectLevel and
 * SaveTimeInBelly award level and time trophies through the same banner. Start must load the
 * tallies before any pickup, and SaveCollectVals must run to keep them. The banner hides itself
 * through the iTween callbacks GoBackDown and TurnErOff.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TrophyTrackerScript : MonoBehaviour
{

	/// <summary>
	/// The per-run counts cover only the current play session. Only donuts, pies and cakes are
	/// exposed through getters and cleared by ResetTotalCollectibles.
	/// </summary>
	public int donutCount = 0;
	public int pieCount = 0;
	public int cakeCount = 0;
	public int healthCount = 0;
	public int magnetCount = 0;
	public int lightningCount = 0;
	public int fireballCount = 0;

	/// <summary>
	/// The single banner label that every trophy shares. Each award overwrites its text, so a
	/// second award within a banner's 4-second cycle replaces what the first one showed.
	/// </summary>
	public GUIText m_go_TrophyGUIText;
	/// <summary>
	/// The banner background. Its colour marks the tier, from color1 to color4. RunGUI and
	/// TurnErOff show and hide it together with the text.
	/// </summary>
	public GUITexture m_go_TrophyGUITexture;

	/// <summary>
	/// Thresholds are compared against the lifetime tallies below, not the per-run counts. Within
	/// each item they are expected to rise from tier 1 to tier 4.
	/// </summary>
	public int DonutAchieve1 = 100;
	/// <summary>
	/// GetNameForStats tests for equality, not for "at least". A lifetime tally that is already
	/// past a threshold when it is loaded, for example 120 against 100, never fires that tier.
	/// Normally the tally rises by one per pickup, so it lands on each value exactly once.
	/// </summary>
	public int DonutAchieve2 = 500;
	public int DonutAchieve3 = 2500;
	public int DonutAchieve4 = 12500;

	public int PieAchieve1 = 10;
	public int PieAchieve2 = 50;
	public int PieAchieve3 = 250;
	public int PieAchieve4 = 1250;

	/// <summary>
	/// The cake, magnet, health, lightning and fireball thresholds work like the donut ones. Each
	/// item has its own lifetime tally and its own four PlayerPrefs flags.
	/// </summary>
	public int CakeAchieve1 = 5;
	public int CakeAchieve2 = 25;
	public int CakeAchieve3 = 125;
	public int CakeAchieve4 = 625;

	public int MagnetAchieve1 = 3;
	public int MagnetAchieve2 = 10;
	public int MagnetAchieve3 = 25;
	public int MagnetAchieve4 = 100;

	public int HealthAchieve1 = 10;
	public int HealthAchieve2 = 25;
	public int HealthAchieve3 = 50;
	public int HealthAchieve4 = 100;

	public int LightningAchieve1 = 5;
	public int LightningAchieve2 = 15;
	public int LightningAchieve3 = 30;
	public int LightningAchieve4 = 100;

	public int FireBallAchieve1 = 5;
	public int FireBallAchieve2 = 15;
	public int FireBallAchieve3 = 30;
	public int FireBallAchieve4 = 100;

	/// <summary>
	/// Banner texts pair with tiers: Text1 is shown with color1 and so on up to Text4 with color4.
	/// </summary>
	public string DonutAchieveText1 = "Dough-NUT!";
	public string DonutAchieveText2 = "Dos and Donuts!";
	public string DonutAchieveText3 = "Donut Hole in one!";
	public string DonutAchieveText4 = "Donut DOMINATOR!";

	public string PieAchieveText1 = "Pie in the Sky!";
	public string PieAchieveText2 = "Pie in your Eye!";
	public string PieAchieveText3 = "Pie-Ill Driver!";
	public string PieAchieveText4 = "PIE MEI!";

	public string CakeAchieveText1 = "Piece of Cake!";
	public string CakeAchieveText2 = "Let them Eat!";
	public string CakeAchieveText3 = "Caked in Awesome!";
	public string CakeAchieveText4 = "A Slice of Perfection!";

	public string MagnetAchieveText1 = "Tongue Tingler!";
	public string MagnetAchieveText2 = "Yearnin' for Burnin'!";
	public string MagnetAchieveText3 = "Flamin' Maw!";
	public string MagnetAchieveText4 = "Spice of Life!";

	public string HealthAchieveText1 = "Have a heart!";
	public string HealthAchieveText2 = "Heartening!";
	public string HealthAchieveText3 = "What Life is Like";
	public string HealthAchieveText4 = "Immortal!";

	public string LightningAchieveText1 = "ZAP!";
	public string LightningAchieveText2 = "Shocking!";
	public string LightningAchieveText3 = "Where there's thunder";
	public string LightningAchieveText4 = "Charged!";

	public string FireBallAchieveText1 = "Flame on!";
	public string FireBallAchieveText2 = "Goodness Gracious!";
	public string FireBallAchieveText3 = "Burnin' Love";
	public string FireBallAchieveText4 = "You're Fired!";

    /// <summary>
    /// Each level has a group of four texts. The plain name is tier 1, and the b, c and d suffixes
    /// are tiers 2, 3 and 4. SavePerfectLevel picks one from the saved tier counter before it is
    /// advanced.
    /// </summary>
    public string PerfectAchieveText1 = "Sky High";
    public string PerfectAchieveText1b = "Sky's The Limit";
    public string PerfectAchieveText1c = "Freefallin'";
    public string PerfectAchieveText1d = "Sky Scraper!";
    
	public string PerfectAchieveText2 = "Pipin' Hot";
    public string PerfectAchieveText2b = "Sewer Central";
    public string PerfectAchieveText2c = "Pipe Dreams";
    public string PerfectAchieveText2d = "Sewer-Cidal!";
    
	public string PerfectAchieveText3 = "Mushroom Madness";
    public string PerfectAchieveText3b = "Fungal Forest";
    public string PerfectAchieveText3c = "The Mush Room";
    public string PerfectAchieveText3d = "Sultan of Spore!";	
	
	public string PerfectAchieveText4 = "Forest Fury";
    public string PerfectAchieveText4b = "Shreddin' Shrubbery";
    public string PerfectAchieveText4c = "Lumber Jacked";
    public string PerfectAchieveText4d = "The Woodsman";
    
	public string PerfectAchieveText5 = "City Slicker";
    public string PerfectAchieveText5b = "Ore-banite";
    public string PerfectAchieveText5c = "We Built This City";
    public string PerfectAchieveText5d = "The Mayor";
    
	public string PerfectAchieveText6 = "Mole Master";
    public string PerfectAchieveText6b = "Holy Moley";
    public string PerfectAchieveText6c = "M-Ole'";
    public string PerfectAchieveText6d = "The Exterminator";
    
	public string PerfectAchieveText7 = "Beetle Buster";
    public string PerfectAchieveText7b = "Carapice Cracker";
    public string PerfectAchieveText7c = "Beetle Juiced";
    public string PerfectAchieveText7d = "Beetle Baron";
    
	public string PerfectAchieveText8 = "Fire Starter";
    public string PerfectAchieveText8b = "Bueno Volcano";
    public string PerfectAchieveText8c = "Magma-nificent";
    public string PerfectAchieveText8d = "Lord of Lava!";
    
	public string PerfectAchieveText9 = "Wonder Down Under";
    public string PerfectAchieveText9b = "Out of the Frying Pan";
    public string PerfectAchieveText9c = "Going Down";
    public string PerfectAchieveText9d = "Underground King!";
    
	/// <summary>
	/// Banner texts for SaveTimeInBelly, chosen directly by its timeUnder argument from 1 to 4.
	/// </summary>
	public string TimeInHell1 = "Down the Hatch!";
	public string TimeInHell2 = "Existential!";
	public string TimeInHell3 = "You're so deep!";
	public string TimeInHell4 = "Head Imp!";
    
    /// <summary>
    /// These are lifetime tallies, loaded from PlayerPrefs in Start and written back only in
    /// SaveCollectVals. Pickups made after the last save are lost if the app quits.
    /// </summary>
    public int m_iTDC;
    /// <summary>
    /// Each tally pairs with the PlayerPrefs key made of the letters after m_i. For example, m_iTPC
    /// is read and written under "TPC".
    /// </summary>
    public int m_iTPC;
    public int m_iTCC;
    public int m_iTMC;
    public int m_iTHC;
    public int m_iTLC;
    public int m_iTFC;

    public bool testSpawn = false;

	/// <summary>
	/// RunGUI sets this flag and nothing here clears it. Once any banner has shown in this object's
	/// lifetime, every later SaveCollectVals call sees it as true.
	/// </summary>
	public bool gotTrophy;

    /// <summary>
    /// Start finds this by name. It stays unset in the trophy room scene and in any scene without
    /// an active object named "AudioManager".
    /// </summary>
    public GameObject AudManager;
    /// <summary>
    /// It is filled by a string-based GetComponent lookup and a cast. It stays null if the object
    /// exists but carries no AudioManager component.
    /// </summary>
    public AudioManager AudioScpt;

	/// <summary>
	/// Tier colours 1 to 4 for the banner texture. All four share an alpha of 0.45, so the banner
	/// stays semi-transparent.
	/// </summary>
	private Color color1 = new Color(0.48f, 0.23f, 0.05f, .45f);
	private Color color2 = new Color(0.31f, 0.29f, 0.29f, .45f);
    private Color color3 = new Color(0.68f, 0.42f, 0.00f, .45f);
    private Color color4 = new Color(0.5f, 0.57f, 0.57f, .45f);


	// Use this for initialization
	public virtual void Start ()
	{
		// The trophy room scene uses this component without tracking. Start returns before loading
		// the tallies or finding the audio manager, so AudioScpt stays unset there.
		if (Application.loadedLevelName == "StinkyTrophyRoom")
			return;
		
        // GameObject.Find returns only active objects. An inactive or differently named audio
        // object leaves AudManager null, and the lookup on the next line is skipped.
        AudManager = GameObject.Find("AudioManager");
        if (AudManager) AudioScpt = (AudioManager)AudManager.GetComponent("AudioManager");

		// Placeholder text, replaced whenever a trophy banner is shown.
		m_go_TrophyGUIText.text = "Nothing";
		
        //Collected Tallies
        m_iTDC = PlayerPrefs.GetInt("TDC", 0);
        m_iTPC = PlayerPrefs.GetInt("TPC", 0);
        m_iTCC = PlayerPrefs.GetInt("TCC", 0);
        m_iTMC = PlayerPrefs.GetInt("TMC", 0);
        m_iTHC = PlayerPrefs.GetInt("THC", 0);
        m_iTLC = PlayerPrefs.GetInt("TLC", 0);
        m_iTFC = PlayerPrefs.GetInt("TFC", 0);
	}
	
	public virtual void  GoingToMain (){
	}
	
	/// <summary>
	/// Writes the lifetime tallies back under the same keys Start reads from. If a key is renamed
	/// in only one place, the progress saved under the old key is orphaned.
	/// </summary>
	public virtual void SaveCollectVals()
	{
		// SetInt changes the PlayerPrefs values in memory. Unity writes them to disk on a normal
		// quit or when PlayerPrefs.Save is called, and this method does not call it.
		PlayerPrefs.SetInt("TDC", m_iTDC);
		PlayerPrefs.SetInt("TPC", m_iTPC);
        PlayerPrefs.SetInt("TCC", m_iTCC);
		PlayerPrefs.SetInt("TMC", m_iTMC);
		PlayerPrefs.SetInt("THC", m_iTHC);
        PlayerPrefs.SetInt("TLC", m_iTLC);
        // The trophy check comes after the tallies so that one call stores both the counts and the
        // marker.
        PlayerPrefs.SetInt("TFC", m_iTFC);
        // "NewTrophy" is only ever raised to 1 here, never cleared. A missing key reads as 0 and
        // counts as "not yet flagged".
        if (gotTrophy && PlayerPrefs.GetInt("NewTrophy") == 0)
            PlayerPrefs.SetInt("NewTrophy", 1);
	}
	
	/// <summary>
	/// Returns the per-run count, not the lifetime tally m_iTDC. The count goes back to zero only
	/// through ResetTotalCollectibles. The pie and cake getters below follow the same rule.
	/// </summary>
	public virtual int GetDoughnutsCollected(){
		return donutCount;
	}
	public virtual int GetPiesCollected(){
		return pieCount;
	}
	public virtual int GetCakesCollected(){
		return cakeCount;
	}
	
	/// <summary>
	/// Records a perfect run of a named level and raises that level's next trophy tier. The
	/// levelName must match one of the nine literal strings; any other name does nothing.
	/// </summary>
	public virtual IEnumerator SavePerfectLevel(string levelName)
	{
		// Each level follows the same pattern. It bumps a lifetime total, advances a tier counter
		// from 0 up to a cap of 4, and reports "All<Area>L<tier>" to Game Center on iPhone only.
		// It then shows a banner whose colour and text follow the tier, and sets the per-area
		// trophy flag.
		if (levelName == "Scary Skies")
		{
			// GetInt with no default returns 0 for a missing key, so a level that has never been
			// perfected starts at tier 0 and shows the tier-1 banner.
			int skyLevelSaved = PlayerPrefs.GetInt("SKA");
			// SkyTotal counts every perfect run, including runs after the tier has reached 4. It
			// is read and written back at once instead of being kept in a field.
			int SkyTotal = PlayerPrefs.GetInt("SkyTotal");
			PlayerPrefs.SetInt("SkyTotal", SkyTotal + 1);
			
			
			// A saved tier of 0, 1 or 2 advances by one and shows tiers 1 to 3. For example, saved
			// 2 becomes 3 and reports "AllSkyL3". A saved tier of 3 or more is pinned at 4, so
			// every later perfect run re-reports tier 4 and shows the banner again.
			if (skyLevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("SKA", skyLevelSaved + 1);
				// Game Center is called only on iPhone builds. On other platforms the tier is
				// still saved and the banner is still shown.
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllSkyL" + (skyLevelSaved + 1), 100.0f);
                if (skyLevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText1;
                }
                else if (skyLevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText1b;
                }
                else if (skyLevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText1c;
                }
				// StartCoroutine runs RunGUI synchronously up to its first yield. The text and
				// colour assigned just before or after this call in the same frame are therefore
				// both in place before the banner is drawn.
				StartCoroutine(RunGUI());
			}
			else
			{
				// Writing the constant 4, not skyLevelSaved + 1, keeps the counter capped. A
				// stored value above 4 is also brought back to 4 here.
				PlayerPrefs.SetInt("SKA", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllSkyL4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText1d;				
			}
			// Set on every perfect run of this level, whatever the tier, so it only records that
			// the level has earned at least one trophy.
			PlayerPrefs.SetInt("SKYTrophy", 1);
		}
		
		else if (levelName == "Sewer Central")
		{
			// Same steps as Scary Skies, using the tier key CA1A, the total Cave1Total and ids
			// starting "AllCave1L". A saved 1 becomes 2 and shows PerfectAchieveText2b with
			// color2.
			int cave1LevelSaved = PlayerPrefs.GetInt("CA1A");
			int Cave1Total = PlayerPrefs.GetInt("Cave1Total");
			PlayerPrefs.SetInt("Cave1Total", Cave1Total + 1);
			if (cave1LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CA1A", cave1LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave1L" + (cave1LevelSaved + 1), 100.0f);
				if (cave1LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText2;
                }
                else if (cave1LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText2b;
                }
                else if (cave1LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText2c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CA1A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave1L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText2d;
			}
			PlayerPrefs.SetInt("CAVE1Trophy", 1);
		}
		
		else if (levelName == "Shroom Town")
		{
			// Same pattern with the tier key CA2A, Cave2Total and ids starting "AllCave2L". The
			// area flag is CAVE2Trophy.
			int cave2LevelSaved = PlayerPrefs.GetInt("CA2A");
			int Cave2Total = PlayerPrefs.GetInt("Cave2Total");
			PlayerPrefs.SetInt("Cave2Total", Cave2Total + 1);
			if (cave2LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CA2A", cave2LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave2L" + (cave2LevelSaved + 1), 100.0f);
				if (cave2LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText3;
                }
                else if (cave2LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText3b;
                }
                else if (cave2LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText3c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CA2A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave2L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText3d;
			}
			PlayerPrefs.SetInt("CAVE2Trophy", 1);
		}
		
		else if (levelName == "Black Wood")
		{
			// Same pattern with the tier key CA3A, Cave3Total and ids starting "AllCave3L". The
			// area flag is CAVE3Trophy.
			int cave3LevelSaved = PlayerPrefs.GetInt("CA3A");
			int Cave3Total = PlayerPrefs.GetInt("Cave3Total");
			PlayerPrefs.SetInt("Cave3Total", Cave3Total + 1);
			if (cave3LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CA3A", cave3LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave3L" + (cave3LevelSaved + 1), 100.0f);
				if (cave3LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText4;
                }
                else if (cave3LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText4b;
                }
                else if (cave3LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText4c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CA3A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCave3L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText4d;
			}
			PlayerPrefs.SetInt("CAVE3Trophy", 1);
		}
		
		else if (levelName == "Cave City")
		{
			// The city branches read and bump the total before reading the tier key. The other
			// branches do it the other way round. The order has no effect because the two keys are
			// independent.
			int City1Total = PlayerPrefs.GetInt("City1Total");
			PlayerPrefs.SetInt("City1Total", City1Total + 1);
			int city1LevelSaved = PlayerPrefs.GetInt("CI1A");
			if (city1LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CI1A", city1LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity1L" + (city1LevelSaved + 1), 100.0f);
				if (city1LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText5;
                }
                else if (city1LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText5b;
                }
                else if (city1LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText5c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CI1A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity1L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText5d;
			}
			PlayerPrefs.SetInt("CITY1Trophy", 1);
		}
		
		else if (levelName == "Mole Town")
		{
			// Same pattern with the tier key CI2A, City2Total and ids starting "AllCity2L". The
			// area flag is CITY2Trophy.
			int City2Total = PlayerPrefs.GetInt("City2Total");
			PlayerPrefs.SetInt("City2Total", City2Total + 1);
			int city2LevelSaved = PlayerPrefs.GetInt("CI2A");
			if (city2LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CI2A", city2LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity2L" + (city2LevelSaved + 1), 100.0f);
				if (city2LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText6;
                }
                else if (city2LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText6b;
                }
                else if (city2LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText6c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CI2A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity2L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText6d;
			}
			PlayerPrefs.SetInt("CITY2Trophy", 1);
		}
		
		else if (levelName == "BeetleVille")
		{
			// Same pattern with the tier key CI3A, City3Total and ids starting "AllCity3L". The
			// area flag is CITY3Trophy.
			int City3Total = PlayerPrefs.GetInt("City3Total");
			PlayerPrefs.SetInt("City3Total", City3Total + 1);
			int city3LevelSaved = PlayerPrefs.GetInt("CI3A");
			if (city3LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("CI3A", city3LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity3L" + (city3LevelSaved + 1), 100.0f);
				if (city3LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText7;
                }
                else if (city3LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText7b;
                }
                else if (city3LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText7c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("CI3A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllCity3L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText7d;
			}
			PlayerPrefs.SetInt("CITY3Trophy", 1);
		}
		
		else if (levelName == "Burning River")
		{
			// Only the two levels in this group wait 8 seconds before anything is saved or shown.
			// If this object is destroyed or disabled during the wait, the coroutine stops and the
			// run is never recorded. Callers must start this with StartCoroutine; calling it
			// directly does nothing at all.
			yield return new WaitForSeconds(8.0f);
			// The total and the tier are read only after the wait. They therefore reflect any
			// change made to these PlayerPrefs keys during those 8 seconds.
			int Hell1Total = PlayerPrefs.GetInt("Hell1Total");
			PlayerPrefs.SetInt("Hell1Total", Hell1Total + 1);
			int hell1LevelSaved = PlayerPrefs.GetInt("H1A");
			if (hell1LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("H1A", hell1LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllHell1L" + (hell1LevelSaved + 1), 100.0f);
				if (hell1LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText8;
                }
                else if (hell1LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText8b;
                }
                else if (hell1LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText8c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("H1A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllHell1L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText8d;
			}
			PlayerPrefs.SetInt("HECK1Trophy", 1);
		}
		
		else if (levelName == "Gated Community")
		{	
			// Same 8-second wait and the same steps as Burning River, using the tier key H2A,
			// Hell2Total and ids starting "AllHell2L".
			yield return new WaitForSeconds(8.0f);
			int Hell2Total = PlayerPrefs.GetInt("Hell2Total");
			PlayerPrefs.SetInt("Hell2Total", Hell2Total + 1);
			int hell2LevelSaved = PlayerPrefs.GetInt("H2A");
			if (hell2LevelSaved + 1 < 4)
			{
				PlayerPrefs.SetInt("H2A", hell2LevelSaved + 1);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllHell2L" + (hell2LevelSaved + 1), 100.0f);
				if (hell2LevelSaved == 0)
                {
                    m_go_TrophyGUITexture.color = color1;
                    m_go_TrophyGUIText.text = PerfectAchieveText9;
                }
                else if (hell2LevelSaved == 1)
                {
                    m_go_TrophyGUITexture.color = color2;
                    m_go_TrophyGUIText.text = PerfectAchieveText9b;
                }
                else if (hell2LevelSaved == 2)
                {
                    m_go_TrophyGUITexture.color = color3;
                    m_go_TrophyGUIText.text = PerfectAchieveText9c;
                }
				StartCoroutine(RunGUI());				
			}
			else
			{
				PlayerPrefs.SetInt("H2A", 4);
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					GameCenterBinding.reportAchievement("AllHell2L4", 100.0f);
                StartCoroutine(RunGUI());
				m_go_TrophyGUITexture.color = color4;
				m_go_TrophyGUIText.text = PerfectAchieveText9d;
			}
			PlayerPrefs.SetInt("HECK2Trophy", 1);
		}

	}
	
	/// <summary>
	/// Awards one of four fixed trophies by the value of timeUnder, which must be 1 to 4. Any other
	/// value awards no trophy but still sets "HOMETrophy". Unlike the perfect-level tiers, each
	/// call re-reports and re-shows its banner, and only tier 4 bumps the lifetime total.
	/// </summary>
	public virtual void SaveTimeInBelly(int timeUnder)
	{
		// Each tier writes its own flag, H3A1 to H3A4, instead of advancing one counter. Tiers can
		// therefore be earned in any order, and several flags can be set at once.
		if (timeUnder == 1)
		{
			PlayerPrefs.SetInt("H3A1", 1);
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				GameCenterBinding.reportAchievement("TimeHell3L1", 100.0f);
			StartCoroutine(RunGUI());
			m_go_TrophyGUITexture.color = color1;
			m_go_TrophyGUIText.text = TimeInHell1;
		}
		else if (timeUnder == 2)
		{
			PlayerPrefs.SetInt("H3A2", 1);
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				GameCenterBinding.reportAchievement("TimeHell3L2", 100.0f);
			StartCoroutine(RunGUI());
			m_go_TrophyGUITexture.color = color2;
			m_go_TrophyGUIText.text = TimeInHell2;
		}
		else if (timeUnder == 3)
		{
			PlayerPrefs.SetInt("H3A3", 1);
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				GameCenterBinding.reportAchievement("TimeHell3L3", 100.0f);
			StartCoroutine(RunGUI());
			m_go_TrophyGUITexture.color = color3;
			m_go_TrophyGUIText.text = TimeInHell3;
		}
		else if (timeUnder == 4)
		{
			// Hell3Total grows on every call with timeUnder 4, not only on the first one.
			int Hell3Total = PlayerPrefs.GetInt("Hell3Total");
			PlayerPrefs.SetInt("Hell3Total", Hell3Total + 1);
			PlayerPrefs.SetInt("H3A4", 1);
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				GameCenterBinding.reportAchievement("TimeHell3L4", 100.0f);
			StartCoroutine(RunGUI());
			m_go_TrophyGUITexture.color = color4;
			m_go_TrophyGUIText.text = TimeInHell4;
		}
		PlayerPrefs.SetInt("HOMETrophy", 1);
	}
	/// <summary>
	/// Dispatches on the exact instantiated name of the collected object, including the "(Clone)"
	/// suffix Unity appends. Renaming a prefab silently stops its counting.
	/// </summary>
	public virtual void  GetNameForStats(string hitname){
		// Each item is checked with its own if, not else-if. The names all differ, so one call
		// matches at most one branch. An unknown name changes nothing.
		if (hitname == "Points1_DonutReal(Clone)")
		{
			// Both counters rise by one, but only the lifetime tally is compared with the
			// thresholds. A run's own count never awards a trophy by itself.
			donutCount = donutCount + 1;
			m_iTDC = m_iTDC + 1;
			// The tiers are checked in an else-if chain. If two thresholds are set to the same
			// value in the inspector, only the first one can ever fire.
			if (m_iTDC == DonutAchieve1)
			{
				// The persistent per-tier flag stops a tier from re-awarding if the lifetime tally
				// passes the threshold again. That can happen after the tallies are reset or
				// restored while the flags are kept.
				if (PlayerPrefs.GetInt("DA1", 0) == 0)
				{
					PlayerPrefs.SetInt("DA1", 1);
					// Every donut tier sets this flag to 1. It therefore only records that at
					// least one donut tier has been earned, not which one.
					PlayerPrefs.SetInt("DonutTrophy", 1);
					m_go_TrophyGUITexture.color = color1;
					
					// The reported ids are fixed strings. Changing a threshold in the inspector
					// changes when the trophy fires but not which id is reported.
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("100Donuts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = DonutAchieveText1;
				}
			}
			else if (m_iTDC == DonutAchieve2)
			{
				if (PlayerPrefs.GetInt("DA2", 0) == 0)
				{
					PlayerPrefs.SetInt("DA2", 1);
					PlayerPrefs.SetInt("DonutTrophy", 1);
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("500Donuts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = DonutAchieveText2;
				}					
			}
			else if (m_iTDC == DonutAchieve3)
			{
				if (PlayerPrefs.GetInt("DA3", 0) == 0)
				{
					PlayerPrefs.SetInt("DA3", 1);
					PlayerPrefs.SetInt("DonutTrophy", 1);
					m_go_TrophyGUITexture.color = color3;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("2500Donuts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = DonutAchieveText3;
				}					
			}
			else if (m_iTDC == DonutAchieve4)
			{
				if (PlayerPrefs.GetInt("DA4", 0) == 0)
				{
					PlayerPrefs.SetInt("DA4", 1);
					PlayerPrefs.SetInt("DonutTrophy", 1);
					m_go_TrophyGUITexture.color = color4;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("12500Donuts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = DonutAchieveText4;
				}					
			}
		}
		// Pies follow the donut steps with the flags PA1 to PA4 and the item flag PieTrophy.
		if (hitname == "Points2_PieReal(Clone)")
		{
			pieCount = pieCount + 1;
			m_iTPC = m_iTPC + 1;
			if (m_iTPC == PieAchieve1)
			{
				if (PlayerPrefs.GetInt("PA1", 0) == 0)
				{
					PlayerPrefs.SetInt("PA1", 1);
					PlayerPrefs.SetInt("PieTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("10Pies", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = PieAchieveText1;
				}
			}
			else if (m_iTPC == PieAchieve2)
			{
				if (PlayerPrefs.GetInt("PA2", 0) == 0)
				{
					PlayerPrefs.SetInt("PA2", 1);
					PlayerPrefs.SetInt("PieTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("50Pies", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = PieAchieveText2;
				}					
			}
			else if (m_iTPC == PieAchieve3)
			{
				if (PlayerPrefs.GetInt("PA3", 0) == 0)
				{
					PlayerPrefs.SetInt("PA3", 1);
					PlayerPrefs.SetInt("PieTrophy", 1);				
					m_go_TrophyGUITexture.color = color3;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("250Pies", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = PieAchieveText3;
				}					
			}
			else if (m_iTPC == PieAchieve4)
			{
				if (PlayerPrefs.GetInt("PA4", 0) == 0)
				{
					PlayerPrefs.SetInt("PA4", 1);
					PlayerPrefs.SetInt("PieTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("1250Pies", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = PieAchieveText4;
				}					
			}
		}
		// The cake flags CA1 to CA4 share their prefix with the perfect-level tier keys CA1A to
		// CA3A. Renaming any of them must keep the two sets distinct in PlayerPrefs.
		if (hitname == "Points3_CakeToon(Clone)")
		{
			cakeCount = cakeCount + 1;
			m_iTCC = m_iTCC + 1;
			if (m_iTCC == CakeAchieve1)
			{
				if (PlayerPrefs.GetInt("CA1", 0) == 0)
				{
					PlayerPrefs.SetInt("CA1", 1);
					PlayerPrefs.SetInt("CakeTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("5Cakes", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = CakeAchieveText1;
				}
			}
			else if (m_iTCC == CakeAchieve2)
			{
				if (PlayerPrefs.GetInt("CA2", 0) == 0)
				{
					PlayerPrefs.SetInt("CA2", 1);
					PlayerPrefs.SetInt("CakeTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;	
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("25Cakes", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = CakeAchieveText2;
				}					
			}
			else if (m_iTCC == CakeAchieve3)
			{
				if (PlayerPrefs.GetInt("CA3", 0) == 0)
				{
					PlayerPrefs.SetInt("CA3", 1);
					PlayerPrefs.SetInt("CakeTrophy", 1);					
					m_go_TrophyGUITexture.color = color3;	
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("125Cakes", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = CakeAchieveText3;
				}					
			}
			else if (m_iTCC == CakeAchieve4)
			{
				if (PlayerPrefs.GetInt("CA4", 0) == 0)
				{
					PlayerPrefs.SetInt("CA4", 1);
					PlayerPrefs.SetInt("CakeTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;	
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("500Cakes", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = CakeAchieveText4;
				}					
			}
		}
		// Health pickups use the flags HA1 to HA4 and the item flag HealthTrophy.
		if (hitname == "Health(Clone)")
		{
			healthCount = healthCount + 1;
			m_iTHC = m_iTHC + 1;
			if (m_iTHC == HealthAchieve1)
			{
				if (PlayerPrefs.GetInt("HA1", 0) == 0)
				{
					PlayerPrefs.SetInt("HA1", 1);
					PlayerPrefs.SetInt("HealthTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("50Hearts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = HealthAchieveText1;
				}
			}
			else if (m_iTHC == HealthAchieve2)
			{
				if (PlayerPrefs.GetInt("HA2", 0) == 0)
				{
					PlayerPrefs.SetInt("HA2", 1);
					PlayerPrefs.SetInt("HealthTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("100Hearts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = HealthAchieveText2;
				}					
			}
			else if (m_iTHC == HealthAchieve3)
			{
				if (PlayerPrefs.GetInt("HA3", 0) == 0)
				{
					PlayerPrefs.SetInt("HA3", 1);
					PlayerPrefs.SetInt("HealthTrophy", 1);					
					m_go_TrophyGUITexture.color = color3;	
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("200Hearts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = HealthAchieveText3;
				}					
			}
			else if (m_iTHC == HealthAchieve4)
			{
				if (PlayerPrefs.GetInt("HA4", 0) == 0)
				{
					PlayerPrefs.SetInt("HA4", 1);
					PlayerPrefs.SetInt("HealthTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;	
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("500Hearts", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = HealthAchieveText4;
				}					
			}
		}
		// Magnet pickups set the item flag PepperTrophy, not a magnet-named key. Code that reads
		// the trophy flags has to use that key.
		if (hitname == "Magnet(Clone)")
		{
			magnetCount = magnetCount + 1;
			m_iTMC = m_iTMC + 1;
			if (m_iTMC == MagnetAchieve1)
			{
				if (PlayerPrefs.GetInt("MA1", 0) == 0)
				{
					PlayerPrefs.SetInt("MA1", 1);
					PlayerPrefs.SetInt("PepperTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("3Magnets", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = MagnetAchieveText1;
				}
			}
			else if (m_iTMC == MagnetAchieve2)
			{
				if (PlayerPrefs.GetInt("MA2", 0) == 0)
				{
					PlayerPrefs.SetInt("MA2", 1);
					PlayerPrefs.SetInt("PepperTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("10Magnets", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = MagnetAchieveText2;
				}					
			}
			else if (m_iTMC == MagnetAchieve3)
			{
				if (PlayerPrefs.GetInt("MA3", 0) == 0)
				{
					PlayerPrefs.SetInt("MA3", 1);
					PlayerPrefs.SetInt("PepperTrophy", 1);					
					m_go_TrophyGUITexture.color = color3;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("25Magnets", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = MagnetAchieveText3;
				}					
			}
			else if (m_iTMC == MagnetAchieve4)
			{
				if (PlayerPrefs.GetInt("MA4", 0) == 0)
				{
					PlayerPrefs.SetInt("MA4", 1);
					PlayerPrefs.SetInt("PepperTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("100Magnets", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = MagnetAchieveText4;
				}					
			}
		}
		// Lightning pickups use the flags LA1 to LA4 and the item flag LightningTrophy.
		if (hitname == "Part_Lightning2(Clone)")
		{
			lightningCount = lightningCount + 1;
			m_iTLC = m_iTLC + 1;
			if (m_iTLC == LightningAchieve1)
			{
				if (PlayerPrefs.GetInt("LA1", 0) == 0)
				{
					PlayerPrefs.SetInt("LA1", 1);
					PlayerPrefs.SetInt("LightningTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("5Lightning", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = LightningAchieveText1;
				}
			}
			else if (m_iTLC == LightningAchieve2)
			{
				if (PlayerPrefs.GetInt("LA2", 0) == 0)
				{
					PlayerPrefs.SetInt("LA2", 1);
					PlayerPrefs.SetInt("LightningTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("15Lightning", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = LightningAchieveText2;
				}					
			}
			else if (m_iTLC == LightningAchieve3)
			{
				if (PlayerPrefs.GetInt("LA3", 0) == 0)
				{
					PlayerPrefs.SetInt("LA3", 1);
					PlayerPrefs.SetInt("LightningTrophy", 1);					
					m_go_TrophyGUITexture.color = color3;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("30Lightning", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = LightningAchieveText3;
				}					
			}
			else if (m_iTLC == LightningAchieve4)
			{
				if (PlayerPrefs.GetInt("LA4", 0) == 0)
				{
					PlayerPrefs.SetInt("LA4", 1);
					PlayerPrefs.SetInt("LightningTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("100Lightning", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = LightningAchieveText4;
				}					
			}
		}
		// Fireball pickups use the flags FA1 to FA4 and the item flag FireballTrophy.
		if (hitname == "Part_ShooterShots(Clone)")
		{
			fireballCount = fireballCount + 1;
			m_iTFC = m_iTFC + 1;
			if (m_iTFC == FireBallAchieve1)
			{
				if (PlayerPrefs.GetInt("FA1", 0) == 0)
				{
					PlayerPrefs.SetInt("FA1", 1);
					PlayerPrefs.SetInt("FireballTrophy", 1);				
					m_go_TrophyGUITexture.color = color1;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("5Fireballs", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = FireBallAchieveText1;
				}
			}
			else if (m_iTFC == FireBallAchieve2)
			{
				if (PlayerPrefs.GetInt("FA2", 0) == 0)
				{
					PlayerPrefs.SetInt("FA2", 1);
					PlayerPrefs.SetInt("FireballTrophy", 1);					
					m_go_TrophyGUITexture.color = color2;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("15Fireballs", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = FireBallAchieveText2;
				}					
			}
			else if (m_iTFC == FireBallAchieve3)
			{
				if (PlayerPrefs.GetInt("FA3", 0) == 0)
				{
					PlayerPrefs.SetInt("FA3", 1);
					PlayerPrefs.SetInt("FireballTrophy", 1);					
					m_go_TrophyGUITexture.color = color3;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("30Fireballs", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = FireBallAchieveText3;
				}					
			}
			else if (m_iTFC == FireBallAchieve4)
			{
				if (PlayerPrefs.GetInt("FA4", 0) == 0)
				{
					PlayerPrefs.SetInt("FA4", 1);
					PlayerPrefs.SetInt("FireballTrophy", 1);					
					m_go_TrophyGUITexture.color = color4;
					if (Application.platform == RuntimePlatform.IPhonePlayer)
						GameCenterBinding.reportAchievement("100Fireballs", 100.0f);
					StartCoroutine(RunGUI());
					m_go_TrophyGUIText.text = FireBallAchieveText4;
				}					
			}
		}
	}
	/// <summary>
	/// Shows the trophy banner. It activates the text and texture, snaps this object to y = -3.5
	/// and tweens it up to y = -3 over one second. The tween's onComplete then calls GoBackDown.
	/// The trophy sound plays only after that one-second wait.
	/// </summary>
	public virtual IEnumerator RunGUI()
	{
        // Showing the objects first means the text and colour set by the caller in this frame
        // appear with the slide. TurnErOff clears the same property afterwards.
        m_go_TrophyGUIText.gameObject.active = true;
        m_go_TrophyGUITexture.gameObject.active = true;

        // Stopping any running tween first lets a second trophy in quick succession restart the
        // slide from the bottom. Without it, two MoveTo tweens would fight over the same position.
        iTween.Stop(gameObject);
		// Only y is changed. The banner's x and z come from where this object sits in the scene.
		Vector3 bannerPosition = transform.position;
        bannerPosition.y = -3.5f;
        transform.position = bannerPosition;
        // iTween calls onComplete by method name on this gameObject. Renaming GoBackDown breaks
        // the chain without any compile error, and the banner then never slides down or hides.
        iTween.MoveTo(gameObject, iTween.Hash("y", -3, "time", 1, "onComplete", "GoBackDown", "easetype", "easeInOutQuad"));
		// This flag only feeds SaveCollectVals, which turns it into the persistent "NewTrophy"
		// marker. It is set on every banner, including level and time trophies.
		gotTrophy = true;
        // iTween.Stop does not stop earlier RunGUI coroutines. Two trophies within the same second
        // each play the sound when their own wait ends.
        yield return new WaitForSeconds(1.0f);

        // AudioScpt is assigned only when an "AudioManager" object exists at Start. If the scene
        // lacks one, this line is reached with a null reference one second after the banner
        // starts.
        AudioScpt.PlayTrophy();
	}

	/// <summary>
	/// Runs when the upward tween completes. It holds for 2 seconds via "delay", then slides back
	/// to y = -3.5 over 1 second and hides the banner in TurnErOff. A full banner cycle is
	/// therefore 1 + 2 + 1 = 4 seconds.
	/// </summary>
	public virtual void GoBackDown()
	{
        // If RunGUI runs again during the hold or the descent, its iTween.Stop cancels this tween
        // and its TurnErOff callback. The banner then stays up for the new trophy's full cycle.
        iTween.MoveTo(gameObject, iTween.Hash("y", -3.5f, "time", 1, "delay", 2, "easetype", "easeInOutQuad", "onComplete", "TurnErOff"));
	}
	
	/// <summary>
	/// Called by the tween's onComplete, so the name must match the string passed in GoBackDown
	/// exactly.
	/// </summary>
	public virtual void TurnErOff()
	{
		// Only hides the objects. The text and colour keep the last trophy's values until the next
		// award overwrites them.
		m_go_TrophyGUIText.gameObject.active = false;
		m_go_TrophyGUITexture.gameObject.active = false;
	}
	
	/// <summary>
	/// Clears only the per-run donut, pie and cake counts. The lifetime tallies and the other
	/// per-run counts are left as they are.
	/// </summary>
	public virtual void ResetTotalCollectibles(){
		donutCount = 0;
		pieCount = 0;
		cakeCount = 0;
	}
	
	public virtual void  Main (){
	}
	
}
