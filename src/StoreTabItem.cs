using UnityEngine;

/// <summary>
/// Tab of the store hub; setting store_type also sets its localized title ("store_tab_" + type).
/// </summary>
public class StoreTabItem : ToggleTab
{
    public UILabel m_txt_title;

    private EStoreType m_store_type;
    public EStoreType store_type
    {
        get { return m_store_type; }
        set
        {
            m_store_type = value;
            cur_title = Lang.Get("store_tab_" + m_store_type);
            m_txt_title.text = cur_title;
        }
    }
}
