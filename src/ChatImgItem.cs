/*
 * Picks a background sprite whose name is the index padded to two digits, so 7 gives "07" and 12
 * gives "12".
 */
using UnityEngine;
using Assets.Script.Common;
using Assets.Script.Model;
public class ChatImgItem : MonoBehaviour
{
    public UISprite spr_bg;

    int mIdx = -1;
    public int idx
    {
        get
        {
            return mIdx;
        }
        set
        {
            mIdx = value;

            // Every value below 10 gets a leading "0" added before it.
            if (mIdx < 10)
            {
                spr_bg.spriteName = "0" + mIdx;
            }
            else
            {
                spr_bg.spriteName = mIdx + "";
            }
         }
    }
}
