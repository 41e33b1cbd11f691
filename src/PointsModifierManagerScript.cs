/*
 * Fades this GameObject to fully transparent over half a second through iTween when ResetScale
 * runs.
 */
using UnityEngine;

[System.Serializable]
public class PointsModifierManagerScript : MonoBehaviour
{
	//Fading out the bonusManager GameObject
	public void ResetScale()
	{
		iTween.FadeTo(gameObject, iTween.Hash("alpha",0, "time",.5f));
	}
	
    public void Main()
    {
    }
}
