using UnityEngine;

[System.Serializable]
public class PointsMoverScript : MonoBehaviour
{
	//declaring global variables accessable by the whole script
	public GUIText ptsTxt2;
	
	public Color defaultColor;
	public Color dmgColor;
	public float textLineY = 0.83f;
	public float textPlacement;
	
	//Setting the Score and Tweening it
	public void SetScoreAndTween(int points, bool isDamage, float spawnY)
	{
		//if the world is flipped, than moves the text the right/up amount
		if (spawnY <= textLineY)
		{
			textPlacement = 0.2f;
		}
		else
		{
			textPlacement = -0.17f;
		}
		//if Dmg set to false/default
		if (!isDamage) 
		{
			//Set points color to defaultcolor
			ptsTxt2.material.color = defaultColor;
			//set points text to points in string form
			ptsTxt2.text = points.ToString("n0");
			
			//Move the object textplacement amount over .5 seconds and when the tween is completed it goes the function .BringPointsToBar()
			iTween.MoveBy(gameObject, iTween.Hash("y",textPlacement, "time",.5f, "onComplete", "BringPointsToBar", "easetype", "easeOutSine"));
		}
		else 
		{
			//Set points color to dmgcolor
			ptsTxt2.material.color = dmgColor;
			//turns points value negative
			points *= -1;
			//Set points text to points in string form
			ptsTxt2.text = points.ToString("n0");
			
			//Move the object textplacement amount over .5 seconds and when the tween is completed it goes the function .BringDamageToBar()
			iTween.MoveBy(gameObject, iTween.Hash("y",textPlacement, "time",.5f, "onComplete", "BringDamageToBar", "easetype", "easeOutSine"));
		}
	}
	//based on if the points type is Points or Damage it will move the object to their bar over time then it gos to a die function
	public void BringPointsToBar ()
	{
		// Points fly to the right of the top bar and damage to the left; the object is destroyed
		// on arrival.
		iTween.MoveTo(gameObject, iTween.Hash("x",0.8f, "y",0.95f, "time",.35f, "onComplete", "die", "easetype", "linear"));
	}
	
	public void BringDamageToBar ()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x",0.2f, "y",0.95f, "time",.35f, "onComplete", "die", "easetype", "linear"));
	}
	
	/// <summary>
	/// This overload always uses the damage colour and damage bar, but shows the value with a plus
	/// sign.
	/// </summary>
	public void SetScoreAndTween(int points, float spawnY)
	{
		if (spawnY <= textLineY)
		{
			textPlacement = 0.2f;
		}
		else
		{
			textPlacement = -0.17f;
		}
		ptsTxt2.material.color = dmgColor;
		ptsTxt2.text = "+" + points.ToString("n0");
		
		iTween.MoveBy(gameObject, iTween.Hash("y",textPlacement, "time",.5f, "onComplete", "BringDamageToBar", "easetype", "easeOutSine"));
	}
	
	//destory the object
	public void die()
	{
		Destroy(gameObject);
	}
	
    public void Main()
    {
    }
}
