/*
 * Pops a tip open by tweening its x scale from 0 to 1 over 0.2 seconds with DOTween. It closes
 * itself back to zero width after three seconds of real time.
 */
using UnityEngine;
using DG.Tweening;
public class KoutouTip : MonoBehaviour
{

    float tick = 0f;
    bool mIsShowNewTip;
    Vector3 from = new Vector3(0f, 1f, 1f);
    public bool showNewTip
    {
        get
        {
            return mIsShowNewTip;
        }
        set
        {
            mIsShowNewTip = value;
            // Either value collapses the x scale to 0 and restarts the timer; only true starts the
            // opening tween.
            tick = Time.realtimeSinceStartup;
            transform.localScale = from;
            if (mIsShowNewTip)
            {
                transform.DOScaleX(1f, 0.2f);
            }
        }
    }

    void Update()
    {
        if(mIsShowNewTip)
        {
            // realtimeSinceStartup is used, so the three seconds pass even when time scale is
            // changed.
            if(Time.realtimeSinceStartup - tick > 3f)
            {
                showNewTip = false;
            }
        }
    }

    //clear info
    public void clearInfo()
    {
        tick = 0f;
        showNewTip = false;
    }
}
