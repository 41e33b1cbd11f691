/*
 * An empty component; it has no fields, and Main does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class TrophyCamController : MonoBehaviour
{
    public TrophyCamController()
    {
    }

    public virtual void Main()
    {
    }

}
