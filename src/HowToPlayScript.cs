using System;
using UnityEngine;

[Serializable]
public class HowToPlayScript : MonoBehaviour
{
    public virtual void MoveToHealth()
    {
        gameObject.SetActiveRecursively(true);
    }

    public virtual void OnMouseDown()
    {
        Die();
        GroupManagerScript groupScpt = (GroupManagerScript)GameObject.Find("GameController").GetComponent("GroupManagerScript");
        groupScpt.HowToPlayScreenComplete();
    }

    /// <summary>
    /// Hides the dialog but keeps it, so MoveToHealth can show it again.
    /// </summary>
    public virtual void Die()
    {
        gameObject.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
