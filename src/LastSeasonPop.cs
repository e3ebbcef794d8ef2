/*
 * A popup that keeps a canclose flag around its close button. OnShow and OnHide reset the flag to
 * false and onAnimlastDwShowOver sets it, while OnHide also destroys the children of m_go_dw. Its
 * notification list is empty.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class LastSeasonPop : GWindow, INoticeResponder
{
    public GameObject m_btn_close_all;

    public GameObject m_go_dw;

    public UILabel m_txt_dw_name;

    public UILabel m_txt_dw_jf;

    private InfoModel mInfoModel;

    private MyTools.CallBack closeReward;

    private bool canclose;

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
    }

    private void closeGetReward()
    {
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_reward_season_after_change":
                closeGetReward();
                break;
        }
    }

    private void onAnimlastDwShowOver()
    {
        canclose = true;
    }

    public override void OnShow(object data = null)
    {
        setDuwaiInfo();
    }

    private void setDuwaiInfo()
    {
        canclose = false;
    }

    public override void OnHide()
    {
        // Removes whatever objects were placed under m_go_dw while the popup was shown, so the
        // next show starts with it empty.
        MyTools.DestroyChildren(m_go_dw);
        canclose = false;
    }
}
