// Stand-in for the asset-store text plug-in EasyFontTextMesh: it keeps its text and style; nothing
// is drawn here.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text = string.Empty;
	public Color FontColorTop, FontColorBottom, ShadowColor, OutlineColor;
	public Font FontType;
	public float OutLineWidth;
	public bool updateAlwaysOnEnable;
}
