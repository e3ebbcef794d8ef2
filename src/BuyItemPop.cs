/*
 * Lets the player pick a quantity of one item-shop entry and buy it. OnShow takes the entry id,
 * looks up its static data and fills the name, description, owned count, icons and cost. The plus
 * and minus buttons change the quantity and refresh the cost. Buying sends the id and quantity to
 * StoreModel; the purchase-success notification shows a tip and closes the popup, while a
 * role-info notification refreshes the displayed counts.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class BuyItemPop : GWindow, INoticeResponder
{
    private InfoModel mInfoModel;

    private StoreModel mStoreModel;

    public GameObject m_btn_buy_dj;

    public UILabel m_txt_dj_name;

    public UILabel m_txt_dj_info;

    public UILabel m_txt_dj_choose_num;

    public UILabel m_txt_dj_cost;

    public UILabel m_txt_dj_num;

    public UISprite m_s_dj_icon;

    public UISprite m_s_dj_costtype;

    public GameObject m_btn_buy_dj_jia;

    public GameObject m_btn_buy_dj_jian;

    public GameObject m_btn_close;

    public GameObject m_btn_close_all;

    private ItemShopStaticVO mSelectDJVO;

    /// <summary>
    /// Quantity to buy; the minus button never takes it below 1.
    /// </summary>
    private int choosenum = 1;
    private IList<string> _noticeList = new string[2]{"mv_role_info_succ","mv_buy_item_shop_succ"};
    private void Awake()
    {
        mStoreModel = Common.facade.RetrieveModel("StoreModel") as StoreModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_buy_dj).onClick = onBuyDjClick;
        UIEventListener.Get(m_btn_buy_dj_jia).onClick = onBuyDjJiaClick;
        UIEventListener.Get(m_btn_buy_dj_jian).onClick = onBuyDjJianClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close_all).onClick = onCloseClick;
    }

    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onBuyDjJianClick(GameObject go)
    {
        if (choosenum > 1)
        {
            choosenum--;
            setCost();
        }
    }

    private void onBuyDjJiaClick(GameObject go)
    {
        choosenum++;
        setCost();
    }

    private void setCost()
    {
        if (mSelectDJVO != null)
        {
            m_txt_dj_choose_num.text = choosenum.ToString();
            string text = string.Empty;
            // Total cost is quantity times unit price, e.g. 3 × 20 = 60. It is compared against
            // the player's rmb balance to pick which NGUI color tag prefixes the text.
            int num = choosenum * mSelectDJVO.price;
            if (num <= mInfoModel.selfRoleVO.rmb)
            {
                text = "[471600]";
            }
            else
            {
                text = "[ff0000]";
            }
            m_txt_dj_cost.text = text + "x" + num.ToString();
        }
    }

    private void setDjInfo()
    {
        if (mSelectDJVO != null)
        {
            m_txt_dj_name.text = mSelectDJVO.name;
            m_txt_dj_info.text = mSelectDJVO.desc;
            int num = 0;
            // Only types 12 and 13 have an owned-count source and an icon here; any other type
            // shows a count of 0 and keeps the previous icon sprite.
            switch (mSelectDJVO.type)
            {
                case 12:
                    num = mInfoModel.selfRoleVO.flowernum;
                    m_s_dj_icon.spriteName = "flower";
                    m_s_dj_icon.MakePixelPerfect();
                    break;
                case 13:
                    num = mInfoModel.selfRoleVO.lbnum;
                    m_s_dj_icon.spriteName = "xiaolaba";
                    m_s_dj_icon.MakePixelPerfect();
                    break;
            }
            m_txt_dj_num.text = Lang.Get("txt_has_ice_num", num);
            // Cost types 3 and 2 pick a currency sprite; other values keep whatever sprite was set
            // before.
            if (mSelectDJVO.costType == 3)
            {
                m_s_dj_costtype.spriteName = "zuans";
            }
            else if (mSelectDJVO.costType == 2)
            {
                m_s_dj_costtype.spriteName = "jinb";
            }
            m_s_dj_costtype.MakePixelPerfect();
            // Refreshes the cost text as well, so the affordability color follows the latest
            // balance after a role-info update.
            setCost();
        }
    }

    private void onBuyDjClick(GameObject go)
    {
        // Sends the shop entry id with the chosen quantity; the popup closes only when the success
        // notification arrives.
        if (choosenum > 0 && mSelectDJVO != null)
        {
            mStoreModel.DoBuyItemShopAsk(mSelectDJVO.id, choosenum);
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
            case "mv_role_info_succ":
                onUpdeteDjInfo();
                break;
            case "mv_buy_item_shop_succ":
                onBuyItemSucc();
                break;
        }
    }

    private void onBuyItemSucc()
    {
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("buy_succ_tip"));
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onUpdeteDjInfo()
    {
        setDjInfo();
    }

    public override void OnShow(object data = null)
    {
        // The popup needs a boxed int shop id; with no data it closes at once.
        if (data == null)
        {
            Common.ui.ClosePopUpWinByName(winName);
            return;
        }
        int id = (int)data;
        mSelectDJVO = StaticDataModel.getItemShopStaticVOById(id);
        setDjInfo();
    }

    public override void OnHide()
    {
    }
}
