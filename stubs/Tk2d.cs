// Stand-in for the 2D Toolkit plug-in (tk2d sprites, texts and text input): the art is a blank
// placeholder, so a sprite only keeps the name it was set to.
using UnityEngine;

public class tk2dSprite : Component
{
    public string spriteName;
    public Vector3 scale = Vector3.one;
    public Color color = new Color(1, 1, 1, 1);

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dClippedSprite : tk2dSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

public class tk2dTextMesh : Component
{
    public string text;
}

public class tk2dUITextInput : Component
{
    public string Text = string.Empty;
}
