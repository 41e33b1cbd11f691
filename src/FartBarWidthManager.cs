/*
 * Sets this object's x scale to 0.16 times the given value and its y scale to 0.12 times it, so a
 * value of 1 gives 0.16 by 0.12.
 */
using UnityEngine;

[System.Serializable]
public class FartBarWidthManager : MonoBehaviour {

	public virtual  void resetBarWidth ( float newValue  )  {
		var tempScale  = transform.localScale;
		tempScale.x = newValue * 0.16f;
		transform.localScale = tempScale;
		tempScale = transform.localScale;
		tempScale.y = newValue * 0.12f;
		transform.localScale = tempScale;
	}
}
