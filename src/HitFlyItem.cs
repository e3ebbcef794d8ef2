/*
 * Shows a floating HP change number. hitHp sets the text and color, isTrueInView shows the object
 * and starts its timer, and Update lifts it for half a second of real time before returning it to
 * the HitFlyTools pool.
 */
using UnityEngine;

public class HitFlyItem : MonoBehaviour {
    public EasyFontTextMesh m_hit_fly_txt;
    int mHitHp = 0;
    float startTime = 0;
    bool mIsTrueInView = false;
    Color m_red_color = Color.red;
    Color m_green_color = Color.green;
    Vector3 mlastLocalPos = Vector3.zero;

    public int hitHp
    {
        set
        {
            mHitHp = value;
            // Gains get a + prefix in green and losses are red; zero leaves the previous text and
            // color.
            if (mHitHp > 0)
            {
                m_hit_fly_txt.Text = "+"+mHitHp;
                m_hit_fly_txt.FontColorTop = m_green_color;
                m_hit_fly_txt.FontColorBottom = m_green_color;
            }
            else if (mHitHp < 0)
            {
                m_hit_fly_txt.Text = mHitHp.ToString();
                m_hit_fly_txt.FontColorTop = m_red_color;
                m_hit_fly_txt.FontColorBottom = m_red_color;
            }
        }
    }

    public Vector3 lastPos
    {
        set
        {
            // Stored as well as applied, because Update advances from the stored value.
            mlastLocalPos = value;
            transform.localPosition = mlastLocalPos;
        }
    }

    public bool isTrueInView
    {
        get
        {
            return mIsTrueInView;
        }
        set
        {
            mIsTrueInView = value;
            if (mIsTrueInView)
            {
                gameObject.SetActive(true);
                startTime = Time.realtimeSinceStartup;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A fixed step per Update call, not scaled by time: at 60 fps, about 30 steps give a rise of
    /// roughly 1.5 units.
    /// </summary>
    float speed = 0.05f;
    Vector3 mDir = Vector3.up;
   
	void Update () {
        if (mIsTrueInView)
        {
            if (Time.realtimeSinceStartup - startTime < 0.5f)
            {
                mlastLocalPos.y = mlastLocalPos.y + mDir.y * speed;
                transform.localPosition = mlastLocalPos;
            }
            else
            {
                HitFlyTools.Instance().putHitFlyItemBackPoolById(this);
            }
        }
    }
}
