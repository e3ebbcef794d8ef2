/*
 * Lists the player's chests in a grid and forwards each item's button to the ChestModel. OnShow
 * only sends a list request; the grid is rebuilt when the list notice arrives. After a countdown
 * starts or a reward comes back, the list is requested again so the items show the new states.
 * chestvo remembers the last chest acted on through an item button, and later callbacks and
 * notices read it.
 */
using UnityEngine;

using Game.FrameWork.Interfaces;
using System.Collections.Generic;
using System.Collections;

public class ChestInfoPop : GWindow, INoticeResponder {
    public GameObject m_btn_close;
    public GameObject m_btn_allclose;
    public GameObject m_btn_more;
    public UIGrid m_grid_list;

    private ChestModel mChestModel;
    /// <summary>
    /// Set by the unlock, open and lock handlers and read by callUnlock and onOtherOpen.
    /// onItemClick does not set it.
    /// </summary>
    private ChestVO chestvo;

    private IList<string> _noticeList = new string[] { 
	    "mv_get_homepage_box_list_succ",
        "mv_homepage_box_dao_ji_shi_succ",
        "mv_homepage_box_dao_ji_shi_other_open",
        "mv_homepage_box_reward_succ",
    };

    public ChestInfoPop() {
    }

    void Awake() {
        UIEventListener.Get(m_btn_allclose).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_more).onClick = onMoreClick;

        mChestModel = Common.facade.RetrieveModel("ChestModel") as ChestModel;
    }


    /// <summary>
    /// Closes this popup first, then switches to the store window on its magicbox page.
    /// </summary>
    void onMoreClick(GameObject go) {
        Common.ui.ClosePopUpWinByName(winName);
        Common.ui.SwitchWin("UI/Store/StoreUIWin", EStoreType.magicbox, true, false);
    }

    void onCloseClick(GameObject go) {
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnShow(object data = null) {
        // Sends the request only; onHomepageBoxListSucc fills the grid when the reply arrives.
        mChestModel.DoHomePageBoxListAsk();
    }

    #region INoticeResponder
    public IList<string> NotificationList() { return _noticeList; }

    public void NotifyHandler(INotification note) {
        switch (note.Type) {
        case "mv_get_homepage_box_list_succ":	//得到宝箱列表
            onHomepageBoxListSucc();
            break;
        case "mv_homepage_box_dao_ji_shi_succ":	//宝箱解锁倒计时成功
            onBoxBaojiShiSucc();
            break;
        case "mv_homepage_box_dao_ji_shi_other_open":	//其他宝箱打开
            onOtherOpen();
            break;
        case "mv_homepage_box_reward_succ":	//宝箱开奖
            onHomepageBoxRewardSucc(note.Body as List<RewardDropVO>);
            break;
        }
    }
    #endregion

    /// <summary>
    /// Opens the detail popup for the last chest clicked through an item button. Nothing opens when
    /// no button has been clicked yet or the slot is empty.
    /// </summary>
    void onOtherOpen() {
        if (chestvo == null || chestvo.isEmpty) {
            return;
        }
        Common.ui.OpenPopUpWindow("UI/Chest/ChestInfoDetailPop", chestvo, true);
    }

    /// <summary>
    /// Refreshes the list because a chest changed, then shows the rewards. The body is cast with
    /// "as", so a body of another type puts null under "list".
    /// </summary>
    void onHomepageBoxRewardSucc(List<RewardDropVO> list) {
        mChestModel.DoHomePageBoxListAsk();

        Hashtable ht = new Hashtable();
        ht["list"] = list;
        Common.ui.OpenPopUpWindow("UI/Reward/RewardShowPop", ht, true);

    }

    /// <summary>
    /// A countdown started: refresh the item states and show a confirmation tip.
    /// </summary>
    void onBoxBaojiShiSucc() {
        mChestModel.DoHomePageBoxListAsk();
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_chest_unlock_succ_tip"));
    }

    void onHomepageBoxListSucc() {

        // Rebuilt from scratch on every list notice: all old items are destroyed and one item is
        // created per chest, in list order, including empty slots.
        MyTools.DestroyChildren(m_grid_list.gameObject);
        for (int i = 0; i < mChestModel.chestList.Count; i++) {
            ChestVO vo = mChestModel.chestList[i];

            ChestItem item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Chest/ChestItem").GetComponent<ChestItem>();
            item.vo = vo;
            UIEventListener.Get(item.gameObject).onClick = onItemClick;
            UIEventListener.Get(item.m_btn_locked).onClick = onLockClick;
            UIEventListener.Get(item.m_btn_unlock).onClick = onUnlockClick;
            UIEventListener.Get(item.m_btn_open).onClick = onOpenClick;
        }
        // Asks the UIGrid to lay out the new children again.
        this.m_grid_list.repositionNow = true;
    }

    void onUnlockClick(GameObject go) {
        // Item buttons sit two levels below the ChestItem root, so moving them in the prefab
        // hierarchy breaks this lookup.
        chestvo =  go.transform.parent.parent.GetComponent<ChestItem>().vo;
        // The confirmation price here is always rmb; the detail popup uses total_rmb for a
        // state_locked chest.
        Alert.ShowAlert(callUnlock, Lang.Get("m_chest_cost_open_tip", chestvo.rmb), false, false, true);
    }

    private void callUnlock(int isOk) {
        if (isOk == 1) {
            mChestModel.DoHomePageBoxRewardAsk(chestvo.idx);
        }
    }

    void onOpenClick(GameObject go) {
        chestvo = go.transform.parent.parent.GetComponent<ChestItem>().vo;
        mChestModel.DoHomePageBoxRewardAsk(chestvo.idx);
    }

    void onLockClick(GameObject go) {
        chestvo = go.transform.parent.parent.GetComponent<ChestItem>().vo;
        mChestModel.DoHomePageBoxDaoJiShiAsk(chestvo.idx);
    }

    /// <summary>
    /// A click on the item root reads the vo straight from the item. A null or empty vo opens
    /// nothing.
    /// </summary>
    void onItemClick(GameObject go) {
        ChestVO vo = go.GetComponent<ChestItem>().vo;
        if (vo != null) {
            if (vo.isEmpty) {
                return;
            }
            Common.ui.OpenPopUpWindow("UI/Chest/ChestInfoDetailPop", vo, true);
        }
    }	
	


}
