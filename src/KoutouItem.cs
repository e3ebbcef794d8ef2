/*
 * A map marker whose icon alpha pulses between 0 and 1 while it is flagged new. Awake turns the
 * pulse on, and disposeItem turns it off and moves the marker back to the origin.
 */
using UnityEngine;

public class KoutouItem : MonoBehaviour
{
    public UISprite m_s_icon;
    Vector3 mPos = Vector3.zero;
    void Awake()
    {
        isNew = true;
    }

    Color from = Color.white;

    public Vector3 pos
    {
        set
        {
            mPos = value;
            gameObject.transform.localPosition = mPos;
        }
    }
    
    bool mIsNew = false;
    float fadeDir = 1f;
    float speed = 0.1f;
    float colora = 0f;
    /// <summary>
    /// Either value snaps the icon to full opacity. The pulse resumes from colora, not from 1, on
    /// the next Update.
    /// </summary>
    public bool isNew
    {
        set
        {
            mIsNew = value;
            from.a = 1f;
            m_s_icon.color = from;
        }
    }
    void Update()
    {
        if (mIsNew)
        {
            // At 0.1 per frame the alpha rises from 0 to 1 in about ten frames, is clamped at 1,
            // reverses, and falls back to 0 the same way.
            colora += fadeDir * speed;
            if (colora > 1f)
            {
                colora = 1f;
                fadeDir = -1f;
            }
            if(colora < 0f)
            {
                colora = 0f;
                fadeDir = 1f;
            }
            from.a = colora;
            m_s_icon.color = from;
        }
    }

    public void disposeItem()
    {
        // Once the pulse stops, the icon stays fully opaque.
        isNew = false;
        colora  = 0f;
        fadeDir = 1f;
        pos = Vector3.zero;
    }
}
