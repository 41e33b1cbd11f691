// Stand-in for SpriteManager, an outside sprite batcher script (it draws many sprites as one mesh).
// Nothing is drawn here: AddSprite only keeps the object in a list.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    List<GameObject> sprites = new List<GameObject>();

    public void AddSprite(GameObject sprite)
    {
        sprites.Add(sprite);
    }
}
