/*
 * A ToggleTab for the chat window whose title is chosen from localized strings by the EChatTab it
 * is given.
 */
using Assets.Script.Common;
using Assets.Script.Model;
using Game.UI.UIComponent;
using UnityEngine;

public class ChatTabItem : ToggleTab
{
    public UILabel m_txt_title;

    EChatTab m_info_type;

    public EChatTab info_type
    {
        get
        {
            return m_info_type;
        }
        set
        {
            m_info_type = value;
            // Only world, sys, horn and pm have titles; any other value leaves the current text
            // unchanged.
            switch (m_info_type)
            {
                case EChatTab.world:
                    m_txt_title.text = Lang.Get("chat_tab_world_tip");
                    break;
                case EChatTab.sys:
                    m_txt_title.text = Lang.Get("chat_tab_sys_tip");
                    break;
                case EChatTab.horn:
                    m_txt_title.text = Lang.Get("chat_tab_horn_tip");
                    break;
                case EChatTab.pm:
                    m_txt_title.text = Lang.Get("chat_tab_pm_tip");
                    break;
            }
        }
    }
}
