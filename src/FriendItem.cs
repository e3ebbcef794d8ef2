/*
 * Shows one friend row by forwarding the friend's mm_info to its BaseInfoItem, with country and id
 * display turned off.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;

public class FriendItem : MonoBehaviour {
    public BaseInfoItem m_baseinfo_item;


    private FriendVO mvo;
    public FriendVO vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value;
            m_baseinfo_item.vo = mvo.mm_info;
            m_baseinfo_item.isShowCountry = false;
            m_baseinfo_item.isShowMMId = false;
        }
    }
}
