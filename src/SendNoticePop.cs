/*
 * Popup that shows text passed in as data inside a scroll view.
 */
using UnityEngine;

public class SendNoticePop : GWindow
{
    public GameObject m_btn_close;
    public UILabel m_txt_desc;
    public UIScrollView m_scroll_view;
	
    private void Awake()
    {
        UIEventListener.Get(m_btn_close).onClick = onBtnCloseClick;
    }
    private void onBtnCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }
    public override void OnShow(object data = null)
    {
        // Showing the popup sets ClientSocketState.sysNoticeNewState to 1 before the text is
        // filled.
        ClientSocketState.sysNoticeNewState = 1;
        // data that is not a string gives null text.
        string desc = data as string;
        m_txt_desc.text = desc;
        m_scroll_view.ResetPos();
    }

    public override void OnHide()
    {
        m_txt_desc.text = string.Empty;
    }
}
