using System;
using UnityEngine;

[Serializable]
public class CutsceneCamController : GameMainController_OnCamera
{
    /// <summary>
    /// Removes the storyboard's objects and adds level (1 game, 0 main menu), as DeleteItAll does.
    /// </summary>
    public virtual void AddLevel(int level)
    {
        DeleteItAll(level);
    }
}
