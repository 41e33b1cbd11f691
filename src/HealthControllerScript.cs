/*
 * Holds an integer life value capped at m_iMaxStinkyLife. Damage and healing each tween the
 * parent's x scale to the negative life fraction and punch the heart icon. When life falls to
 * zero, GameOver is called on gameController's GroupManagerScript.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HealthControllerScript : MonoBehaviour {

	public float m_iMaxStinkyLife;
	public int m_iStinkyLife;
	public GameObject gameController;
	public GameObject m_go_Heart;

	public virtual  void Start ()  {
		// Clamps a starting life that is set above the maximum.
		if(m_iStinkyLife >= m_iMaxStinkyLife) {
			m_iStinkyLife = (int)m_iMaxStinkyLife;
		}
	}

	public virtual  void applyDamage ( int damageToDeal  )  {
		m_iStinkyLife = m_iStinkyLife - damageToDeal;
		// The bar is updated before GameOver; life stops at zero.
		if(m_iStinkyLife <= 0) {
			m_iStinkyLife = 0;
			updateLifeBar();
			var scriptReference  = (GroupManagerScript)gameController.GetComponent("GroupManagerScript");
			scriptReference.GameOver();
		} else {
			updateLifeBar();
		}
	}

	public virtual  void applyHealth ( int healthToGive  )  {
		// Healing does nothing at full life, and any overshoot is capped at the maximum.
		if(!(m_iStinkyLife >= m_iMaxStinkyLife)) {
			if(m_iStinkyLife + healthToGive > m_iMaxStinkyLife) {
				m_iStinkyLife = (int)m_iMaxStinkyLife;
				updateLifeBar();
			} else {
				m_iStinkyLife = m_iStinkyLife + (healthToGive);
				updateLifeBar();
			}
		}
	}

	public virtual  void updateLifeBar (   )  {
		// The scale is negative. With life 3 of 10, the tween runs from -0.4 to -0.3, since the
		// start always assumes exactly one point of change.
		var fillFraction  = (m_iStinkyLife / m_iMaxStinkyLife) * -1;
		var startFraction  = (((m_iStinkyLife + 1)) / m_iMaxStinkyLife) * -1;
		var iTweenValues  = iTween.Hash(new object[]{"from",startFraction, "to",fillFraction, "time",0.25f, "onupdate","changeHealthWidth"});
		iTween.ValueTo(gameObject, iTweenValues);
		// iTween sends ScaleDown to the heart when the punch ends.
		iTween.PunchScale(m_go_Heart, new Hashtable{{ "amount", new Vector3(0.15f, 0.12f, 0) },{ "time", 1 },{ "onComplete", "ScaleDown" },});
	}

	public virtual  void changeHealthWidth ( float newValue  )  {
		// This writes to the parent's scale, not to this object's.
		var tempScale  = transform.parent.localScale;
		tempScale.x = newValue;
		transform.parent.localScale = tempScale;
	}
}
