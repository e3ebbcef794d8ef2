/*
 * Shows one chest, picks its action button by state, and forwards the player's choice to the
 * ChestModel as a countdown or reward request. Awake looks up the model and wires the four
 * buttons. OnShow stores the chest that every click handler later reads, so it must run before any
 * click. The window closes itself when the model reports that a countdown started or a reward came
 * back.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;
using System.Collections.Generic;
using System.Collections;

public class ChestInfoDetailPop : GWindow, INoticeResponder {
    public GameObject m_btn_allclose;		//关闭
    public UISprite m_s_box;
    public GameObject m_btn_locked;			//宝箱锁上
    public GameObject m_btn_unlock;			//立即解锁
    public UILabel m_txt_cost;
    public GameObject m_btn_open;			//打开
    public UILabel m_txt_name;
    public UILabel m_txt_desc;
    public UILabel m_txt_tip;

    private ChestModel mChestModel;
    /// <summary>
    /// Set in OnShow; the three action handlers send its idx to the model.
    /// </summary>
    private ChestVO chestvo;

    /// <summary>
    /// Both notices listed here close the popup in NotifyHandler.
    /// </summary>
    private IList<string> _noticeList = new string[] { 
	    "mv_homepage_box_dao_ji_shi_succ",
        "mv_homepage_box_reward_succ",
    };

    public ChestInfoDetailPop() {
    }

    void Awake() {
        // Looked up by name; the "as" cast gives null if the registered model is not a ChestModel.
        mChestModel = Common.facade.RetrieveModel("ChestModel") as ChestModel;


        UIEventListener.Get(m_btn_allclose).onClick = onCloseClick;
        UIEventListener.Get(m_btn_locked).onClick = onLockClick;
        UIEventListener.Get(m_btn_unlock).onClick = onUnlockClick;
        UIEventListener.Get(m_btn_open).onClick = onOpenClick;
    }


    /// <summary>
    /// Click handler for the paid unlock button.
    /// </summary>
    void onUnlockClick(GameObject go) {
        // The paid unlock runs only after the player confirms. The alert shows the same price as
        // the button: total_rmb for a state-1 chest, else the current early-unlock price rmb.
        Alert.ShowAlert(callUnlock, Lang.Get("m_chest_cost_open_tip", chestvo.state == ChestVO.state_locked ? chestvo.localvo.total_rmb : chestvo.rmb), false, false, true);
    }

    /// <summary>
    /// Alert callback: only 1 counts as confirmation, and any other value sends nothing. A
    /// confirmed unlock sends the same reward request as the open button.
    /// </summary>
    private void callUnlock(int isOk) {
        if (isOk == 1) {
            mChestModel.DoHomePageBoxRewardAsk(chestvo.idx);
        }
    }


    /// <summary>
    /// A chest that can already be opened sends the reward request at once, with no confirmation.
    /// </summary>
    void onOpenClick(GameObject go) {
        mChestModel.DoHomePageBoxRewardAsk(chestvo.idx);
    }

    /// <summary>
    /// The locked button starts the chest's countdown instead of opening it.
    /// </summary>
    void onLockClick(GameObject go) {
        mChestModel.DoHomePageBoxDaoJiShiAsk(chestvo.idx);
    }

    void onCloseClick(GameObject go) {
        Common.ui.ClosePopUpWinByName(winName);
    }

    #region INoticeResponder
    public IList<string> NotificationList() { return _noticeList; }

    /// <summary>
    /// Either notice closes the popup; its body is not read.
    /// </summary>
    public void NotifyHandler(INotification note) {
        switch (note.Type) {
        case "mv_homepage_box_dao_ji_shi_succ":	//宝箱解锁倒计时成功
            Common.ui.ClosePopUpWinByName(winName);
            break;
        case "mv_homepage_box_reward_succ":	//宝箱开奖
            Common.ui.ClosePopUpWinByName(winName);
            break;
        }
    }
    #endregion

    public override void OnShow(object data = null) {
        // The caller must pass a ChestVO, because the lines below read its fields directly.
        chestvo = data as ChestVO;
        // The sprite name comes from the chest id, e.g. id 3 gives "chest_3". MakePixelPerfect
        // then sizes the sprite to its native size.
        m_s_box.spriteName = "chest_" + chestvo.id;
        m_s_box.MakePixelPerfect();

        m_txt_name.text = chestvo.localvo.name;
        m_txt_desc.text = chestvo.localvo.desc;
        // Reset the tip and all buttons so a reused window keeps nothing from the previous chest.
        // A state that matches none of the branches below leaves no button and an empty tip.
        m_txt_tip.text = string.Empty;
        m_btn_locked.SetActive(false);
        m_btn_unlock.SetActive(false);
        m_btn_open.SetActive(false);

        if (chestvo.state == ChestVO.state_locked) {	//已经解锁的宝箱
            // When the model's is_has_other_unlock flag is set, a state_locked chest shows the
            // paid unlock at total_rmb instead of the countdown button.
            if (mChestModel.is_has_other_unlock) {
                m_btn_unlock.SetActive(true);
                m_txt_tip.text = Lang.Get("m_chest_other_unlock_tip");
                m_txt_cost.text = chestvo.localvo.total_rmb.ToString();
            }
            else {
                m_btn_locked.SetActive(true);
                m_txt_tip.text = Lang.Get("m_chest_lock_tip");
            }
        }
        else if (chestvo.state == ChestVO.state_unlock) { //倒计时还未完毕的宝箱
            m_btn_unlock.SetActive(true);
            // The tip shows the remaining time formatted by HourFormat; the cost label shows the
            // current rmb price.
            m_txt_tip.text = Lang.Get("m_chest_self_unlock_tip", MyTools.HourFormat(chestvo.leftTime));
            m_txt_cost.text = chestvo.rmb.ToString();
        }
        else if (chestvo.state == ChestVO.state_open) {		//已经能打开的宝箱
            m_btn_open.SetActive(true);
            m_txt_tip.text = Lang.Get("m_chest_open_tip");
        }

    }

}
