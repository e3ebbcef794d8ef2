/// <summary>
/// A toggle tab bound to one EChangeHeadTab value. Setting change_head_tab stores the value and
/// sets the title label to the localized text for the system or custom tab; for any other value the
/// label is left unchanged.
/// </summary>
public class ChangeHeadTabItem : ToggleTab
{
    public UILabel m_txt_title;

    private EChangeHeadTab m_change_head_tab;

    public EChangeHeadTab change_head_tab
    {
        get
        {
            return m_change_head_tab;
        }
        set
        {
            m_change_head_tab = value;
            switch (m_change_head_tab)
            {
                case EChangeHeadTab.sys:
                    m_txt_title.text = Lang.Get("m_change_head_tab_sys");
                    break;
                case EChangeHeadTab.diy:
                    m_txt_title.text = Lang.Get("m_change_head_tab_diy");
                    break;
            }
        }
    }
}
