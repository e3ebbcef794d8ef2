/*
 * Window that lists every magic box in the static data and lets the player buy one. OnShow
 * registers it for notices and builds one StoreChestItem per entry of
 * StaticDataModel.mStaticMagicBoxDic. A buy click sends the box id to ChestModel, and the
 * MV_BUY_MAGIC_BOX_REWARD_SUCC notice opens the reward show popup with the returned drops. OnHide
 * unregisters the window and destroys the entries, so it handles notices only while shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Utils;
using Game.FrameWork.Interfaces;
using sproto;

public class StoreChestWinMediator : GWindow, INoticeResponder
{
    private StoreModel mStoreModel;

    private ChestModel mChestModel;

    private InfoModel mInfoModel;

    public UIGrid m_grid_list;

    private IList<string> _noticeList = new string[] { 
        ChestNode.MV_BUY_MAGIC_BOX_REWARD_SUCC
    };  

    #region LIFECYCLE  
    private void Awake () {
        mStoreModel = Common.facade.RetrieveModel(StoreModel.NAME) as StoreModel;
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        mChestModel = Common.facade.RetrieveModel(ChestModel.NAME) as ChestModel; 
    }

    #endregion

    #region NoticeResponder
    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case ChestNode.MV_BUY_MAGIC_BOX_REWARD_SUCC:
                // The body is cast with as, so a body of another type arrives as a null list.
                onBuyMagicBoxSucc(note.Body as List<RewardDropVO>);
                break;
        } 
    }
    #endregion

    void onBuyMagicBoxSucc(List<RewardDropVO> list) {
        // The drops are handed to the popup inside a Hashtable under the key "list".
        Hashtable data = new Hashtable();
        data["list"] = list;
        Common.ui.OpenPopUpWindow("UI/Reward/RewardShowPop", data);
    }

    public override void OnShow(object data = null) {
        Common.facade.RegisterResponder(this);
        initChest(); 
    }

    private void initChest() {
        MyTools.DestroyChildren(m_grid_list.gameObject);
        // Entries follow the dictionary's enumeration order; no sort is applied.
        foreach (StaticMagicBoxVO vo in StaticDataModel.mStaticMagicBoxDic.Values) {
            StoreChestItem item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Store/StoreChestItem").GetComponent<StoreChestItem>();
            item.vo = vo;
            UIEventListener.Get(item.m_btn_buy).onClick = onChestClick;
        }
        m_grid_list.repositionNow = true;
    }

    private void onChestClick(GameObject go) {
        // The click comes from the buy button, so the StoreChestItem is looked up on its parent;
        // this relies on the button being a direct child of the item.
        StaticMagicBoxVO vo = go.transform.parent.GetComponent<StoreChestItem>().vo;
        if (vo != null) { 
            mChestModel.DoMagicBoxRewardAsk(vo.id);
        }
    }

    public override void OnHide() {
        Common.facade.RemoveResponder(this);
        MyTools.DestroyChildren(m_grid_list.gameObject);
    }
}
