/*
 * Item shop window. OnShow registers for notices and builds a StoreDJItem for each static shop
 * entry whose isshowstore is 1, preselecting the first. A detail panel shows the selected item's
 * name, icon, owned count and the total cost of choosenum units. Plus and minus change choosenum,
 * and buy sends the selected id and count to StoreModel. A purchase success shows a tip, resets
 * the count to 1 and redraws the panel, and a role info notice redraws the owned count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Utils;
using Game.FrameWork.Interfaces;
using sproto;

public class StoreDJWinMediator : GWindow, INoticeResponder
{

    public UILabel m_txt_dj_name;

    public UILabel m_txt_dj_choose_num;

    public UILabel m_txt_dj_cost;

    public UILabel m_txt_dj_num;

    public UISprite m_s_dj_icon;

    public UISprite m_s_dj_costtype;

    public GameObject m_btn_buy_dj;

    public GameObject m_btn_buy_dj_jia;

    public GameObject m_btn_buy_dj_jian;

    public UIScrollView m_scroll_view_dj;

    public UIGrid m_list_grid_dj;


    private StoreModel mStoreModel;

    private InfoModel mInfoModel; 

     
    private StoreDJVO mSelectDJVO;

    /// <summary>
    /// Quantity to buy. The minus button never takes it below 1, and the plus button adds one with
    /// no cap.
    /// </summary>
    private int choosenum = 1;

    private IList<string> _noticeList = new string[] { 
        StoreNote.MV_BUY_ITEM_SHOP_SUCC,
        InfoNote.MV_ROLE_INFO_SUCC, 
    };

    /// <summary>
    /// Filled in updateDjList and read by setDjInfo to move the highlight. With a duplicate id,
    /// only the last entry is kept.
    /// </summary>
    private Dictionary<int, StoreDJItem> djItemDic = new Dictionary<int, StoreDJItem>();

    #region LIFECYCLE  
    private void Awake () {
        mStoreModel = Common.facade.RetrieveModel(StoreModel.NAME) as StoreModel;
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel; 
        UIEventListener.Get(m_btn_buy_dj).onClick = onBuyDjClick;
        UIEventListener.Get(m_btn_buy_dj_jia).onClick = onBuyDjJiaClick;
        UIEventListener.Get(m_btn_buy_dj_jian).onClick = onBuyDjJianClick;
    }

    private void onBuyDjClick(GameObject go) {
        // With no shop entries mSelectDJVO is null, so the click sends nothing.
        if (choosenum > 0 && mSelectDJVO != null) {
            mStoreModel.DoBuyItemShopAsk(mSelectDJVO.id, choosenum);
        }
    }

    private void onBuyDjJianClick(GameObject go)
    {
        if (choosenum > 1) {
            choosenum--;
            setCost();
        } 
    }

    private void onBuyDjJiaClick(GameObject go)
    {
        choosenum++;
        setCost();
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
            case StoreNote.MV_BUY_ITEM_SHOP_SUCC:
                onBuyItemSucc();
                break;
            case InfoNote.MV_ROLE_INFO_SUCC:
                onUpdeteDjInfo();
                break;
        } 
    }
    #endregion

    private void onUpdeteDjInfo() { 
        setDjInfo(); 
    }
     

    private void onBuyItemSucc() { 
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("buy_succ_tip"));
        // Resetting before setDjInfo makes the panel show the cost of a single unit after each
        // purchase.
        choosenum = 1;
        setDjInfo(); 
    }

    //初始化道具列表
    private void updateDjList() {
        djItemDic.Clear();
        List<StoreDJVO> dj_list = new List<StoreDJVO>();
        foreach(ItemShopStaticVO vo in StaticDataModel.mStaticItemShopDic.Values){
            // Entries with isshowstore other than 1 are left out of the shop.
            if (vo.isshowstore != 1)
            {
                continue;
            }
            StoreDJVO s_vo = StoreDJVO.Parse(vo);
            dj_list.Add(s_vo);
        }
        // The first listed entry is preselected. With none, setDjInfo returns early and the detail
        // panel keeps its previous text.
        if (dj_list.Count <= 0)
        {
            mSelectDJVO = null;
        }
        else {
            mSelectDJVO = dj_list[0];
        }
        MyTools.DestroyChildren(m_list_grid_dj.gameObject);
        for (int i = 0; i < dj_list.Count; i++) { 
            GameObject list_bg = Common.res.AddChildLocal(m_list_grid_dj.gameObject, "UI/Store/StoreDJItem");
            StoreDJItem list_item = list_bg.GetComponent<StoreDJItem>();
            list_item.vo = dj_list[i];
            UIEventListener.Get(list_bg).onClick = onDJClick;
            djItemDic[dj_list[i].id] = list_item;
        }
        m_list_grid_dj.repositionNow = true;
        // The panel is drawn after the entries exist so setDjInfo can find the selected one in
        // djItemDic and highlight it.
        setDjInfo();
    }

    private void onDJClick(GameObject go) {
       StoreDJVO vo = go.GetComponent<StoreDJItem>().vo;
       // This reads as "a different id is selected, or nothing is selected". Clicking the item
       // that is already selected leaves choosenum as it is.
       if (mSelectDJVO != null && mSelectDJVO.id != vo.id || mSelectDJVO == null) {
          mSelectDJVO = vo;
          choosenum = 1;
          setDjInfo();
       } 
    } 

    private void setDjInfo() {
        if (mSelectDJVO != null)
        {
            foreach (StoreDJItem item in djItemDic.Values) {
                if (item.vo != null && item.vo.id == mSelectDJVO.id)
                {
                    item.isSelect = true;
                }
                else {
                    item.isSelect = false;
                } 
            } 
            m_txt_dj_name.text = mSelectDJVO.local.name;
            // The owned count stays 0 for any type other than 12 and 13, which read flowernum and
            // lbnum from the player's role.
            int selfnum = 0;
            switch (mSelectDJVO.local.type)
            {
                case 12:
                    selfnum = mInfoModel.selfRoleVO.flowernum;
                    m_s_dj_icon.spriteName = "flower";
                    m_s_dj_icon.MakePixelPerfect();
                    break;
                case 13:
                    selfnum = mInfoModel.selfRoleVO.lbnum;
                    m_s_dj_icon.spriteName = "xiaolaba"; 
                    m_s_dj_icon.MakePixelPerfect();
                    break;
            }
            m_txt_dj_num.text = selfnum.ToString();
            if (mSelectDJVO.local.costType == 3)
            {
                m_s_dj_costtype.spriteName = "zuans";
            }
            else if (mSelectDJVO.local.costType == 2)
            {
                m_s_dj_costtype.spriteName = "jinb";
            }
            m_s_dj_costtype.MakePixelPerfect();
            // The fixed 0.8 scale is set after MakePixelPerfect, so the cost type icon ends at 0.8
            // of its pixel-perfect size.
            m_s_dj_costtype.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            setCost();
        } 
    }

    private void setCost() {
        if (mSelectDJVO != null)
        {
            m_txt_dj_choose_num.text = choosenum.ToString();
            string prefix = string.Empty;
            // Total cost is count times unit price: 3 units at 20 gives 60. It is shown as
            // "[ffffff]x60" in white when it does not exceed selfRoleVO.rmb, and with the red tag
            // otherwise.
            int cost = choosenum * mSelectDJVO.local.price;
            if (cost <= mInfoModel.selfRoleVO.rmb)
            {
                prefix = "[ffffff]";
            }
            else {
                prefix = "[ff0000]";
            }
            m_txt_dj_cost.text = prefix + "x" + cost.ToString();
        } 
    }

    public override void OnShow(object data = null) {
        Common.facade.RegisterResponder(this);
        updateDjList(); 
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);
        MyTools.DestroyChildren(m_list_grid_dj.gameObject);
        m_scroll_view_dj.ResetPos();
        // Reset so the next showing starts at one unit.
        choosenum = 1;
    }
}
