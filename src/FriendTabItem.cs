/*
 * A friend-window tab: setting friend_type picks the matching localized title, stores it in
 * cur_title, and writes it to the label. The friend window reads cur_title back for its title. A
 * type not handled by the switch keeps the previous cur_title.
 */
using UnityEngine;
using DG.Tweening;
using Game.FrameWork.Interfaces;

public class FriendTabItem : ToggleTab {

    public UILabel m_txt_title;


    private EFriendType m_friend_type;
    public EFriendType friend_type
    {
        get
        {
            return m_friend_type;
        }
        set
        {
            m_friend_type = value;
            switch (m_friend_type)
            {
                case EFriendType.follow:
                    cur_title = Lang.Get("follow_tip");
                    break;
                case EFriendType.fans:
                    cur_title = Lang.Get("fans_tip");
                    break;
                case EFriendType.enemy:
                    cur_title = Lang.Get("enemy_tip");
                    break;
                case EFriendType.hufen:
                    cur_title = Lang.Get("hufen_tip");
                    break;
                case EFriendType.pingbi:
                    cur_title = Lang.Get("pingbi_tip");
                    break;
            }
            m_txt_title.text = cur_title;
        }
    }
	
	
}
