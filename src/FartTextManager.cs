/*
 * Shrinks this object to zero x and y scale over 0.5 seconds after a 0.25 second delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FartTextManager : MonoBehaviour {

	public virtual  void ScaleDown (   )  {
		iTween.ScaleTo(gameObject, new Hashtable{{ "x", 0 },{ "y", 0 },{ "delay", 0.25f },{ "time", 0.5f },});
	}
}
