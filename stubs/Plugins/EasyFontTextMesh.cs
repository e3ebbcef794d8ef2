// Stand-in for the asset-store text mesh component EasyFontTextMesh: it only keeps its text and gradient colours.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text { get; set; } = string.Empty;
	public Color FontColorTop { get; set; } = Color.white;
	public Color FontColorBottom { get; set; } = Color.white;
}
