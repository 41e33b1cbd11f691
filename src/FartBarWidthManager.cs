using UnityEngine;

[System.Serializable]
public class FartBarWidthManager : MonoBehaviour {

	/// <summary>
	/// Drain-tween callback; value 1 gives scale 0.16 by 0.12, matching changeFartWidth.
	/// </summary>
	public virtual  void resetBarWidth ( float newValue  )  {
		var newXValue  = newValue * 0.16f;
		var tempScale  = transform.localScale;
		tempScale.x = newXValue;
		transform.localScale = tempScale;
		var newYValue  = newValue * 0.12f;
		var tempScale1  = transform.localScale;
		tempScale1.y = newYValue;
		transform.localScale = tempScale1;
	}
}
