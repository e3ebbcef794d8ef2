/*
 * Shows a pair of markers at a from and a to position for two seconds, measured in real time, then
 * returns itself to the BlinkItemTools pool. Setting isShow to true starts the timer and shows
 * both markers. The position setters force each marker's world height to 0.8, whatever y is passed
 * in.
 */
using UnityEngine;

public class BlinkItem : MonoBehaviour {

    public GameObject m_go_from;
    public GameObject m_go_to;
    
    private float tick_show;

    private bool mIsShow;
    private Vector3 mFromPos = Vector3.zero;
    private Vector3 mToPos = Vector3.zero;

    public bool isShow {
        set {
            mIsShow = value;
            if (mIsShow) {
                // The timer uses real time, so it keeps running when the game's time scale
                // changes.
                tick_show = Time.realtimeSinceStartup;
                 m_go_from.SetActive(true);
                m_go_to.SetActive(true);
            } else {
                m_go_from.SetActive(false);
                m_go_to.SetActive(false);
            }
        }
    }

    public Vector3 fromPos {
        set {
            mFromPos = value;
            // The caller's y is overwritten, so both markers always sit at the same world height.
            mFromPos.y = 0.8f;
            m_go_from.transform.position = mFromPos;
        }
    }

    public Vector3 toPos {
        set {
            mToPos = value;
            mToPos.y = 0.8f;
            m_go_to.transform.position = mToPos;
        }
    }

    void Update() {
        if (mIsShow) {
            // After two seconds the markers hide and the item goes back to the pool.
            if ((Time.realtimeSinceStartup - tick_show) > 2.0f) {
                disposeitem();
            }
        }
    }

    private void disposeitem() {
        // Hides the markers before requeueing, which stops Update from disposing the item again.
        isShow = false;
        BlinkItemTools.Instance().putBlinkItemBackPoolById(this);
    }

}
