/*
 * Menu background behaviour whose Start and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class menuBkScript : MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Main ()
    {
    }
}
