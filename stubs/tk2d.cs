// Stand-in for the 2D Toolkit plug-in: a sprite shows a named frame of its collection in a colour.
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;

    /// <summary>
    /// The frame shown, for the host to print.
    /// </summary>
    public string spriteName { get; private set; }

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}
