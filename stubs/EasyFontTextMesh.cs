// Stand-in for the EasyFontTextMesh plug-in: a text with its colours, drawn by nothing.
using UnityEngine;

public class EasyFontTextMesh : Component
{
    public string text;
    public Color FontColorTop = new Color(1, 1, 1, 1);
    public Color FontColorBottom = new Color(1, 1, 1, 1);
    public Color OutlineColor;
    public Color ShadowColor;
    public bool EnableShadow = true;
    public bool EnableOutline = true;
}
