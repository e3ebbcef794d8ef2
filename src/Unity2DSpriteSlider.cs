/*
 * Drives a UI2DSprite's fillAmount from slider_value and skips equal values. The field starts at
 * 1, so setting 1 first writes nothing.
 */
using UnityEngine;

public class Unity2DSpriteSlider : MonoBehaviour {
    public UI2DSprite m_s_cur;

    private float m_slider_value = 1;
    public float slider_value {
        set {
            if (m_slider_value == value)
            {
                return;
            }
            m_slider_value = value;
            m_s_cur.fillAmount = m_slider_value;
        }
    }
}
