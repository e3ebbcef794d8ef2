/*
 * Tab button for the skin store sub tabs. Setting sub_type stores the value and sets the title
 * from the localized text for own or all; any other value leaves the title unchanged.
 */
using UnityEngine;

public class StoreSubTabItem : ToggleTab { 
    public UILabel m_txt_title;

    private storeSubTabType m_sub_type;
    public storeSubTabType sub_type {
        get {
            return m_sub_type;
        }
        set {
            m_sub_type = value;
            switch (m_sub_type) 
            {
                case storeSubTabType.own:
                    m_txt_title.text = Lang.Get("stroe_sub_tab_own");
                    break;
                case storeSubTabType.all:
                    m_txt_title.text = Lang.Get("stroe_sub_tab_all");
                    break;
            } 
        }
    } 
}
