/*
 * Lets the player change their nickname, with a price fetched from InfoModel each time the popup
 * is shown. OnShow clears the input and requests the price. The price reply requests a suggested
 * nickname, stores the cost and shows either the free or the paid button. The suggested-name reply
 * fills the input, the refresh button requests another suggestion, and a change-success
 * notification shows a tip and closes the popup.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class ChangeNickPop : GWindow, INoticeResponder
{
    public UIInput m_input_nick;

    public GameObject m_btn_ok;

    public GameObject m_btn_free;

    public GameObject m_btn_close;

    public GameObject m_btn_ref;

    private InfoModel mInfoModel;

    /// <summary>
    /// Price of a rename from the latest price reply; 0 means the rename is free.
    /// </summary>
    private int change_cost;

    private IList<string> _noticeList = new string[3]
    {
        "mv_get_nickname_succ",
        "mv_change_nick_succ",
        "mv_change_nick_price_succ"
    };

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_ok).onClick = onChangeClick;
        // Both buttons share one handler, which chooses the free or paid path from change_cost
        // rather than from which button was pressed.
        UIEventListener.Get(m_btn_free).onClick = onChangeClick;
        UIEventListener.Get(m_btn_ref).onClick = onRefClick;
    }

    private void onRefClick(GameObject go)
    {
        setNick();
    }

    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onChangeClick(GameObject go)
    {
        string nickName = m_input_nick.value;
        if (m_input_nick.value == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("nick_none_tip"));
        }
        else
        {
            // Free renames go straight to InfoModel. Paid ones first check rmb, then ask for
            // confirmation through Alert, which calls callChangeRmb.
            bool isFree = change_cost == 0;
            if (!isFree)
            {
                if (mInfoModel.selfRoleVO.rmb < change_cost)
                {
                    Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("rmb_less_tip"));
                }
                else
                {
                    Alert.ShowAlert(callChangeRmb, Lang.Get("m_change_nick_cost_tip", change_cost), false, false, true);
                }
            }
            else
            {
                mInfoModel.DoChangeNickAsk(nickName);
            }
        }
    }

    private void callChangeRmb(int isOk)
    {
        // A result of 1 means the player confirmed; any other value sends nothing.
        if (isOk == 1)
        {
            string nickName = m_input_nick.value;
            mInfoModel.DoChangeNickAsk(nickName);
        }
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_nickname_succ":
                onGetNickNameSucc(note.Body as string);
                break;
            case "mv_change_nick_succ":
                onChangeNickSucc();
                break;
            case "mv_change_nick_price_succ":
                onChangeNamePriceSucc((int)note.Body);
                break;
        }
    }

    private void onChangeNamePriceSucc(int cost)
    {
        setNick();
        change_cost = cost;
        setBtn(cost);
    }

    private void setBtn(int cost)
    {
        // Exactly one of the two buttons is visible: the free one when the cost is 0, the paid one
        // otherwise.
        bool isFree = cost == 0;
        m_btn_free.SetActive(isFree);
        m_btn_ok.SetActive(!isFree);
    }

    private void onChangeNickSucc()
    {
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_nick_change_tip"));
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onGetNickNameSucc(string nick)
    {
        m_input_nick.value = nick;
    }

    public override void OnShow(object data = null)
    {
        m_input_nick.value = string.Empty;
        mInfoModel.DoChangeNamePriceAsk();
    }

    private void setNick()
    {
        mInfoModel.DoGetNicknameAsk();
    }

    public override void OnHide()
    {
    }
}
