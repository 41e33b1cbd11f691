using System;
using UnityEngine;

/// <summary>
/// Switches scenes without LoadLevel: clears the shown level and adds another.
/// </summary>
[Serializable]
public class GameMainController_OnCamera : MonoBehaviour
{
    /// <summary>
    /// Destroys every root object, this camera too, except the PersistentData and
    /// PlatformExtraInfo holders, the only objects DontDestroyOnLoad keeps; then adds level
    /// (0 main menu, 2 trophy room).
    /// </summary>
    public virtual void DeleteItAll(int level)
    {
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
            if (go.transform.parent == null && go.GetComponent("PersistentData") == null && go.GetComponent("PlatformExtraInfo") == null)
                Destroy(go);
        Application.LoadLevelAdditive(level);
    }

    public virtual void Main()
    {
    }
}
