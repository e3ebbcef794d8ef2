/*
 * A login tab button whose login_tab_type setter also sets the localized title. For pwd it mirrors
 * the background sprite horizontally, and for msg it leaves the sprite unmirrored. Any other value
 * only stores the type.
 */
using UnityEngine;

public class MMLoginTabItem : ToggleTab {
    public UILabel m_txt_title;
    public UISprite m_s_bg;

    private ELoginTab m_login_tab_type;

    public ELoginTab login_tab_type
    {
        get
        {
            return m_login_tab_type;
        }
        set
        {
            m_login_tab_type = value;
            switch (m_login_tab_type)
            {
                case ELoginTab.pwd:
                    m_txt_title.text = Lang.Get("login_tab_pwd");
                    m_s_bg.transform.localScale = new Vector3(-1f, 1f, 1f);
                    break;
                case ELoginTab.msg:
                    m_s_bg.transform.localScale = new Vector3(1f, 1f, 1f);
                    m_txt_title.text = Lang.Get("login_tab_smg");
                    break;
            }
        }
    }
}
