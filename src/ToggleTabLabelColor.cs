/*
 * Enabled and disabled label colors, effect colors and positions that ToggleTab.setcolor applies;
 * two flags skip the effect color or the position.
 */
using UnityEngine;

public class ToggleTabLabelColor : MonoBehaviour
{
    public bool needSetPos = false;
    public bool isNoEffect = false;
    public Color enableColor = Color.white;
    public Color disableColor = Color.white;
    public Color enableEffectColor = Color.white;
    public Color disableEffectColor = Color.white;
    public Vector3 enablePos = Vector3.zero;
    public Vector3 disablePos = Vector3.zero;
}
