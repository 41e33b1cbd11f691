/*
 * Counts collected items and fills a row of bar objects, one bar for each level.
 * incrementFartBarByOne raises the counter, and updateFartBar then starts a short ValueTo tween on
 * this object that calls changeFartWidth on each update and markAsComplete at the end. When the
 * counter reaches the required count, markAsComplete moves to the next level and passes that level
 * to StinkyColor. The required count comes from GroupManagerScript.m_iPointModifierValues on the
 * GameController object. ResetFartBar drains every bar up to the current level through
 * resetBarWidth and clears the counter and the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FartControllerScript : MonoBehaviour {

	public GameObject[] m_go_FartBarArray;
	public GameObject m_go_Stinky;
	public float m_iMaxStinkyFart;
	public float m_iStinkyFart;
	public GameObject gameController;
	public GameObject tapText;
	/// <summary>
	/// Index of the bar being filled; markAsComplete moves it from 0 up to at most 6.
	/// </summary>
	private int m_iStinkyGroundPoundLevel  =  0;
	private int m_iNumCollectionRequiredToDing  =  10;
	/// <summary>
	/// Set when the count is reached and read in markAsComplete, so the level moves up only after
	/// the fill tween ends.
	/// </summary>
	private bool m_bShouldAdvance  =  false;
	private int m_iIndexToDrain  =  0;
	/// <summary>
	/// Once set, updateFartBar stops animating until ResetFartBar clears it.
	/// </summary>
	private bool m_bAtMaxGp  =  false;
	private StinkyColor  farticleScript;

	public virtual  void Start ()  {
		var gameControl  = GameObject.Find("GameController");
		var scriptReference  = (GroupManagerScript)gameControl.GetComponent("GroupManagerScript");
		farticleScript = (StinkyColor)m_go_Stinky.GetComponent("StinkyColor");
		m_iNumCollectionRequiredToDing = scriptReference.m_iPointModifierValues[0];
		if(m_go_FartBarArray.Length > 0) {
			m_iStinkyFart = 0;
			updateFartBar();
			// Only the first bar stays active at the start.
			for(var i  = 0; i < m_go_FartBarArray.Length; i++) {
				if(i > 0) {
					m_go_FartBarArray[i].active = false;
				}
			}
		}
	}

	public virtual  void ResetFartBar ( float barDrainTime  )  {
		m_iIndexToDrain = m_iStinkyGroundPoundLevel;
		if(m_go_FartBarArray.Length > 0) {
			for(var i  = 0; i < m_go_FartBarArray.Length; i++) {
				if(i <= m_iIndexToDrain) {
					// Dividing by 0.16 inverts resetBarWidth's scaling to get the current fill
					// value; an x scale of 0.08 gives 0.5, so the bar drains from 0.5 to 0.
					var startFartWidth  = m_go_FartBarArray[i].transform.localScale.x / 0.16f;
					var iTweenValues  = iTween.Hash(new object[]{"from",startFartWidth, "to",0, "time",barDrainTime, "onupdate","resetBarWidth", "easetype","linear"});
					iTween.ValueTo(m_go_FartBarArray[i], iTweenValues);
					// The same tapText shrink is started again for each bar that drains.
					iTween.ScaleTo(tapText, new Hashtable{{ "x", 0 },{ "y", 0 },{ "time", 0.5f },});
				} else {
					// Bars above the current level are set to zero scale at once instead of being
					// tweened.
					var tempScale  = m_go_FartBarArray[i].transform.localScale;
					tempScale.x = 0;
					m_go_FartBarArray[i].transform.localScale = tempScale;
					tempScale = m_go_FartBarArray[i].transform.localScale;
					tempScale.y = 0;
					m_go_FartBarArray[i].transform.localScale = tempScale;
				}
			}
		}
		m_iStinkyFart = 0;
		m_iStinkyGroundPoundLevel = 0;
		var gameControl  = GameObject.Find("GameController");
		var scriptReference  = (GroupManagerScript)gameControl.GetComponent("GroupManagerScript");
		m_iNumCollectionRequiredToDing = scriptReference.m_iPointModifierValues[0];
		m_bAtMaxGp = false;
		// Only bar 0 is switched on here; the active state of the other bars is left as it was.
		m_go_FartBarArray[0].active = true;
	}

	public virtual  void incrementFartBarByOne (   )  {
		m_iStinkyFart = m_iStinkyFart + 1;
		updateFartBar();
	}

	public virtual  void SetGroundPoundLevel ( int newLevel ,  int numCollectsReq  )  {
		var gameControl  = GameObject.Find("GameController");
		var scriptReference  = (GroupManagerScript)gameControl.GetComponent("GroupManagerScript");
		var newArrayIndex  = newLevel;
		// The level is clamped to the last table entry, so a table of 5 values and level 8 use
		// index 4. The bar level itself is not changed here.
		if(newArrayIndex >= scriptReference.m_iPointModifierValues.Length) {
			newArrayIndex = scriptReference.m_iPointModifierValues.Length - 1;
		}
		m_iNumCollectionRequiredToDing = scriptReference.m_iPointModifierValues[newArrayIndex];
		m_iStinkyFart = 0;
	}

	public virtual  void updateFartBar (   )  {
		if(m_go_FartBarArray.Length > 0) {
			// A count of zero collapses the current level's bar.
			if(m_iStinkyFart == 0) {
				for(var i  = 0; i < m_go_FartBarArray.Length; i++) {
					var tempScale  = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
					tempScale.x = 0;
					m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = tempScale;
					tempScale = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
					tempScale.y = 0;
					m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = tempScale;
				}
			} else if(!(m_iStinkyFart > m_iNumCollectionRequiredToDing) && !m_bAtMaxGp) {
				// The count is a float, so this is real division: 3 of 10 tweens from 0.2 to 0.3.
				var fillFraction  = m_iStinkyFart / m_iNumCollectionRequiredToDing;
				var startFraction  = (m_iStinkyFart - 1) / m_iNumCollectionRequiredToDing;
				iTween.ShakePosition(m_go_FartBarArray[m_iStinkyGroundPoundLevel], new Hashtable{{ "x", 0.01f },{ "y", 0.01f },{ "time", 0.3f },});
				if(m_iStinkyFart == m_iNumCollectionRequiredToDing) {
					m_bShouldAdvance = true;
					// The next bar is shown and the bar below the current one is hidden, so at
					// most the current and next bars stay visible.
					if(m_iStinkyGroundPoundLevel + 1 < m_go_FartBarArray.Length) {
						m_go_FartBarArray[m_iStinkyGroundPoundLevel + 1].active = true;
						if(m_iStinkyGroundPoundLevel > 0) {
							m_go_FartBarArray[m_iStinkyGroundPoundLevel - 1].active = false;
						}
					}
				}
				if(m_iStinkyGroundPoundLevel <= m_go_FartBarArray.Length) {
					// The tween runs on this object, so its callbacks reach changeFartWidth and
					// markAsComplete on this component.
					var iTweenValues  = iTween.Hash(new object[]{"from",startFraction, "to",fillFraction, "time",0.15f, "onupdate","changeFartWidth", "oncomplete","markAsComplete"});
					iTween.ValueTo(gameObject, iTweenValues);
				}
			}
		}
	}

	public virtual  void markAsComplete (   )  {
		if(m_bShouldAdvance) {
			m_bShouldAdvance = false;
			m_iStinkyFart = 0;
			// At level 6, StinkyColor receives 7 and the level stays at 6 with the max flag set;
			// lower levels step up by one.
			if(m_iStinkyGroundPoundLevel + 1 == 7) {
				farticleScript.UpdateFartness(m_iStinkyGroundPoundLevel + 1);
				m_bAtMaxGp = true;
			} else {
				m_iStinkyGroundPoundLevel = m_iStinkyGroundPoundLevel + 1;
				farticleScript.UpdateFartness(m_iStinkyGroundPoundLevel);
			}
		}
	}

	public virtual  void changeFartWidth ( float newValue  )  {
		if(m_go_FartBarArray.Length > 0) {
			// Uses the same 0.16 and 0.12 factors as resetBarWidth, applied to the current level's
			// bar.
			var tempScale  = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
			tempScale.x = newValue * 0.16f;
			m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = tempScale;
			tempScale = m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale;
			tempScale.y = newValue * 0.12f;
			m_go_FartBarArray[m_iStinkyGroundPoundLevel].transform.localScale = tempScale;
		}
	}
}
