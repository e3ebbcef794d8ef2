/*
 * A popup that has no notifications to handle and whose close button works only after canclose is
 * set. canclose starts false and is set by onAnimlastDwShowOver; until then, clicks on
 * m_btn_close_all are ignored.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class CurSeasonPop : GWindow, INoticeResponder
{
    public GameObject m_btn_close_all;

    public GameObject m_go_dw;

    public UILabel m_txt_dw_name;

    public UILabel m_txt_dw_jf;

    private InfoModel mInfoModel;

    private bool canclose;

    /// <summary>
    /// An empty list, so NotificationList gives the facade no names to deliver.
    /// </summary>
    private IList<string> _noticeList = new string[0];

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_close_all).onClick = onCloseClick;
    }

    private void onCloseClick(GameObject go)
    {
        if (!canclose)
        {
            return;
        }
        Common.ui.ClosePopUpWinByName(winName);
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
    }

    private void onAnimlastDwShowOver()
    {
        canclose = true;
    }

    public override void OnShow(object data = null)
    {
    }

    private void setDuwaiInfo()
    {
    }

    public override void OnHide()
    {
    }
}
