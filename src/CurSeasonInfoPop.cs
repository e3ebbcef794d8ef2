/*
 * Shows the description text of the SeasonRankVO passed to OnShow, whose localvo must be set; the
 * close button closes the popup by window name.
 */
using UnityEngine;

public class CurSeasonInfoPop : GWindow
{
    public UILabel m_txt_cur_info;

    public GameObject m_btn_close;

    private SeasonRankVO mvo;

    private void Awake()
    {
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
    }

    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnShow(object data = null)
    {
        mvo = data as SeasonRankVO;
        m_txt_cur_info.text = mvo.localvo.desc;
    }
}
