/*
 * Counts a UILabel's number up from fromNum to tweenNum over about tweentime seconds, wrapped in a
 * prefix and a suffix. The tweenNum setter starts the count and writes the label at once, so
 * fromNum, pre_str and postfix_str must be set before it.
 */
using UnityEngine;

public class TxtTweenValue : MonoBehaviour {

    public UILabel m_txt_value;

    private int mFromNum;

    private int mTweenNum;
    private bool inNeedTween;
    private int curtweenNum;
    private float lastTick = 0;
    private float offTick;
    public float tweentime = 0.5f;
    private float tween_once_time = 1;

    private string m_pre_str = string.Empty;
    private string m_postfix_str = string.Empty;

    public int fromNum
    {
        set
        {
            mFromNum = value;
        }
    }

    public string pre_str
    {
        set
        {
            m_pre_str = value;
        }
    }

    public string postfix_str
    {
        set
        {
            m_postfix_str = value;
        }
    }

    public int tweenNum
    {
        set
        {
            mTweenNum = value;
            inNeedTween = false;
            int times = mTweenNum - mFromNum;
            if (times > 0)
            {
                // For example, counting from 10 to 20 with a tweentime of 0.5 gives 10 steps of
                // 0.05 s each.
                tween_once_time = tweentime/times;
                curtweenNum = mFromNum;
                lastTick = Time.realtimeSinceStartup;
                m_txt_value.text = m_pre_str + mFromNum + m_postfix_str;
                inNeedTween = true;
            }
            else
            {
                // A target at or below the starting number is shown at once, without counting.
                m_txt_value.text = m_pre_str + mTweenNum + m_postfix_str;
            }
        }
    }
    
	// Update is called once per frame
	void Update () {
        if (inNeedTween)
        {
            if (Time.realtimeSinceStartup - lastTick >= tween_once_time || lastTick == 0)
            {
                if (lastTick != 0)
                {
                    offTick = Time.realtimeSinceStartup - lastTick;
                }
                lastTick = Time.realtimeSinceStartup;
                // Adds every whole step that fits in the elapsed time: 0.12 s at 0.05 s per step
                // adds 2, so a slow frame does not slow the count.
                curtweenNum += (int)(offTick / tween_once_time);
                if (curtweenNum >= mTweenNum)
                {
                    inNeedTween = false;
                    curtweenNum = mTweenNum;
                }
                m_txt_value.text = m_pre_str + curtweenNum + m_postfix_str;
            }
        }
    }
}
