/*
 * Runs the matchmaking wait popup. OnShow sends the apply request. The notification handler then
 * updates the popup when the apply reply arrives, and closes it on a cancel or start reply. The
 * quit and close buttons both send a cancel request. When the model holds a countdown, setTime
 * works out the remaining whole seconds from the model's cool-down and start tick, and Update
 * calls it each frame until it reaches zero.
 */
using Game.FrameWork.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleWaitPop : GWindow, INoticeResponder
{
    public UILabel m_txt_time;
    public UILabel m_txt_playernum;
    public UILabel m_txt_player_full;
    public UISprite m_s_roomtype;

    public GameObject m_btn_quit;
    public GameObject m_btn_close;

    private BattleModel mBattleModel;

    void Awake()
    {
        mBattleModel = Common.facade.RetrieveModel("BattleModel") as BattleModel;
        UIEventListener.Get(m_btn_quit).onClick = mBtnQuitClick;
        UIEventListener.Get(m_btn_close).onClick = mBtnQuitClick;
    }

    private void mBtnQuitClick(GameObject go)
    {
        mBattleModel.DoCancelBattleAsk();
    }

    #region INoticeResponder

    /// <summary>
    /// These are the notification types NotificationList reports, and each one has a case in
    /// NotifyHandler.
    /// </summary>
    IList<string> _noticeList = new string[] 
    {
        "mv_apply_battle_back",
        "mv_cancel_battle_back",
        "mv_start_battle_back",
    };
    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        switch (note.Type)
        {
            case "mv_apply_battle_back":
                onApplyBattleSucc();
                break;
            case "mv_cancel_battle_back":
                onCancelSucc();
                break;
            // A battle start closes the wait popup just as a cancel does.
            case "mv_start_battle_back":
                onCancelSucc();
                break;
        }
    }
    #endregion

    void onCancelSucc()
    {
        Common.ui.ClosePopUpWinByName(winName);
    }
    void onApplyBattleSucc()
    {
        m_txt_playernum.text = mBattleModel.playerWaitNum.ToString();
        // The sprite name comes from the numeric room type, so type 2 gives "room_2".
        m_s_roomtype.spriteName = "room_" + (int)mBattleModel.lastRoomType;
        // A cool-down of -1 means the countdown has not started, so the popup shows the tips
        // instead of a time.
        if (mBattleModel.roolCoolDown == -1)
        {
            m_txt_time.text = Lang.Get("battle_wait_time_not_start_tip");
            m_txt_player_full.text = Lang.Get("battle_player_full_tip", mBattleModel.playerMaxNum);
        }
        else
        {
            setTime();
            m_txt_player_full.text = string.Empty;
        }
    }

    int lefttime;
    int lastsetlefttime;
    bool isUpdateLeftTime;
    private void setTime()
    {
        // Time left is the cool-down minus the real time passed since the tick. For example, a
        // cool-down of 30, a tick of 100.0 and a current time of 112.4 give floor(17.6) = 17.
        lefttime = Mathf.FloorToInt(mBattleModel.roolCoolDown - (Time.realtimeSinceStartup - mBattleModel.roomCoolDownTick));
        isUpdateLeftTime = true;
        // The label is reformatted only when the whole-second value changes, not on every frame.
        if (lefttime - lastsetlefttime != 0)
        {
            m_txt_time.text = MyTools.TimeFormat(lefttime);
            lastsetlefttime = lefttime;
        }
    }
    private void Update()
    {
        if (isUpdateLeftTime)
        {
            // When the count reaches zero or below, updates stop and the time label is cleared.
            if (lefttime > 0)
            {
                setTime();
            }
            else
            {
                isUpdateLeftTime = false;
                m_txt_time.text = string.Empty;
            }
        }
    }

    public override void OnShow(object data = null)
    {
        mBattleModel.DoApplyBattleAsk();
    }
    public override void OnHide() { }
}
