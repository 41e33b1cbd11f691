/*
 * Declares a serializable MonoBehaviour whose only member, Main, is empty.
 */
using System;

[Serializable]
public class SnippetsUnusedATM : UnityEngine.MonoBehaviour
{
    public virtual void Main()
    {
    }
}
