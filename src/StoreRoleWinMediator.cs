/*
 * Skin store window. OnShow registers for notices, builds the all and own sub tabs, and asks
 * StoreModel for the skin list. The list notice rebuilds a StoreRoleItem for each skin that passes
 * the tab and limited-time filters, then previews the equipped skin. Clicking an entry's picture
 * stores it in storeRoleVO and calls setBigInfo, which sets the buy and use buttons, highlights
 * the entry and loads the hero model. Buy checks coin or rmb against the cost and confirms with an
 * alert. Buy and compose successes lead to an equip request, whose success updates the in-use
 * markers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Utils;
using Game.FrameWork.Interfaces;
using sproto;

public class StoreRoleWinMediator : GWindow, INoticeResponder
{

    private StoreModel mStoreModel;

    private InfoModel mInfoModel;

    public UIGrid m_tab_sub_grid;
     
    public UIScrollView m_scroll_list;

    public UIGrid m_grid_list_normal;

    public GameObject m_role_layer;

    public GameObject m_btn_buy;

    public UILabel m_txt_cost;

    public UISprite m_s_icon;

    public GameObject m_btn_use;


    private SkinVO storeRoleVO;

    private static System.Comparison<SkinVO> dy;

    private IList<string> _noticeList = new string[] { 
        StoreNote.MV_GET_SKIN_LIST_SUCC,
        StoreNote.MV_BUY_ROLE_SUCC,
        StoreNote.MV_EQUIP_SKIN_SUCC,
        StoreNote.MV_COMPOSE_PIECE_SUCC
    };



    /// <summary>
    /// Rebuilt on each list update. onChangePicIDSucc, onRoleSucc and setBigInfo use it to update
    /// the drawn entries in place.
    /// </summary>
    private Dictionary<int, StoreRoleItem> rStoreDic = new Dictionary<int, StoreRoleItem>();

    /// <summary>
    /// The model's skin list is sorted only on the first list update of a showing, so switching
    /// tabs keeps that order. OnHide sets this back to true.
    /// </summary>
    private bool isFirst = true;

    /// <summary>
    /// Local positions for the use button: center when no buy button is shown, right when the buy
    /// button sits beside it.
    /// </summary>
    private Vector3 center = new Vector3(-320, -265, 0);
    private Vector3 right = new Vector3(-230, -265,0);

    #region LIFECYCLE  
    private void Awake () {
        mStoreModel = Common.facade.RetrieveModel(StoreModel.NAME) as StoreModel;
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel; 
        UIEventListener.Get(m_btn_buy).onClick = onBuyClick;
        UIEventListener.Get(m_btn_use).onClick = onUseClick;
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
            case StoreNote.MV_GET_SKIN_LIST_SUCC:
                updateRoleList();
                break;
            case StoreNote.MV_BUY_ROLE_SUCC:
                onRoleSucc(note.Body as SkinVO);
                break;
            case StoreNote.MV_EQUIP_SKIN_SUCC:
                onChangePicIDSucc((int)note.Body);
                break;
            case StoreNote.MV_COMPOSE_PIECE_SUCC:
                onMvComposePieceSucc((int)note.Body);
                break;
        } 
    }
    #endregion

    /// <summary>
    /// After pieces are composed into a skin, the list is reloaded and the new skin is equipped;
    /// the equip success notice then marks it as in use.
    /// </summary>
    private void onMvComposePieceSucc(int skinId) {
        mStoreModel.DoGetSkinListAsk();
        mStoreModel.DoEquipSkinAsk(skinId);
    }

    //更换外观成功
    private void onChangePicIDSucc(int skinId) {
        // The cached role records the equipped skin, so later list rebuilds mark the right entry.
        mInfoModel.selfRoleVO.equipSkinId = skinId;
        foreach (StoreRoleItem item in rStoreDic.Values) {
            SkinVO vo = item.vo;
            if (vo.id == skinId)
            {
                vo.isCurSelect = true;
                item.updateCurUse();
                // The newly equipped skin also moves into the large preview.
                setBigInfo(vo);
            }
            else
            {
                vo.isCurSelect = false;
                item.updateCurUse();
            }
        }
    }

    private void onRoleSucc(SkinVO skinvo) { 
        if (skinvo != null) {
            if (rStoreDic.ContainsKey(skinvo.id)) {
                // Reassigning vo redraws the entry as bought, and the equip request that follows
                // puts the purchase on straight away.
                rStoreDic[skinvo.id].vo = skinvo;
            }
            mStoreModel.DoEquipSkinAsk(skinvo.id);
        }
    }

    private void updateRoleList() {
        rStoreDic.Clear();
        MyTools.DestroyChildren(m_grid_list_normal.gameObject);
        List<SkinVO> role_list = new List<SkinVO>(); 
        if (isFirst) {
            mStoreModel.skinList.Sort(sortIdDesc);
            isFirst = false;
        }
        for (int i = 0; i < mStoreModel.skinList.Count;i++) {
            SkinVO vo = mStoreModel.skinList[i];
            // The own tab keeps only owned skins.
            if (subtype == storeSubTabType.own)
            {
                if (!vo.isGet)
                {
                    continue;
                }
            }

            // A limited-time skin that is not owned is listed only when its limitDay is not -1.
            if (vo.local.isXianShi) {
                if (!vo.isGet)
                {
                    if (vo.limitDay == -1)
                    {
                        continue;
                    } 
                }  
            } 

            // isCurSelect is recomputed from equipSkinId on every rebuild, so the in-use marker
            // follows the role data.
            if (vo.id == mInfoModel.selfRoleVO.equipSkinId)
            {
                vo.isCurSelect = true;
            }
            else
            {
                vo.isCurSelect = false;
            }
            role_list.Add(vo);
        }
        SkinVO defVO = null;
        for (int i = 0; i < role_list.Count; i++) {
            SkinVO vo = role_list[i];
            StoreRoleItem role_item = Common.res.AddChildLocal(m_grid_list_normal.gameObject,"UI/Store/StoreRoleItem").GetComponent<StoreRoleItem>();
            role_item.vo = vo;
            // Only the picture is clickable; onRoleInfoClick goes up two parents from it to reach
            // the StoreRoleItem.
            if (role_item.m_t_pic != null) {
                UIEventListener.Get(role_item.m_t_pic.gameObject).onClick = onRoleInfoClick;
            } 

            rStoreDic[vo.id] = role_item;
            if (vo.isCurSelect)
            {
                defVO = vo;
            }
        }
        m_grid_list_normal.repositionNow = true;
        // If no listed skin is equipped, the preview is left as it was.
        if (defVO != null)
        {
            setBigInfo(defVO);
        }
    }

    private void setBigInfo(SkinVO big) {
        string day_str = string.Empty;
        // Duration suffix: a time of -1 gives "/" plus the forever text. Otherwise, for example, a
        // time of 30 gives "/30" plus the day text.
        if (big.local.time == -1)
        {
            day_str = "/" + Lang.Get("txt_day_forever");
        }
        else {
            day_str = "/" + big.local.time + Lang.Get("txt_day");
        }
        m_btn_buy.SetActive(false);

        bool isBuy = false; 
        // Only drop type 0 skins can show the buy button. It stays hidden when the skin is owned
        // with lastDay -1, or when it is limited-time with limitDay -1.
        if (big.local.dropType == 0)
        {
            if (big.isGet && big.lastDay == -1)
            {
                m_btn_buy.SetActive(false);
            }
            else if (big.local.isXianShi && big.limitDay == -1)
            {
                m_btn_buy.SetActive(false);
            }
            else {
                isBuy = true;
                m_btn_buy.SetActive(true);
                if (big.local.costType == 3)
                {
                    m_txt_cost.text = big.local.cost.ToString() + day_str;
                    m_s_icon.spriteName = "zuans";
                }
                else if (big.local.costType == 2)
                {
                    m_txt_cost.text = big.local.cost.ToString() + day_str;
                    m_s_icon.spriteName = "jinb";
                }
                m_s_icon.MakePixelPerfect();
                // The scale is set after MakePixelPerfect, so the cost icon ends at 0.6 of its
                // pixel-perfect size.
                m_s_icon.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            }
        }
        // Use is enabled only for a skin that is owned (or the random choice) and not already equipped.
        m_btn_use.GetComponent<UIButton>().isEnabled = (big.isGet || big.id == -1) && !big.isCurSelect;
        // When the buy button is shown, the use button moves right to make room; otherwise it is
        // centred.
        if (isBuy)
        {
            m_btn_use.transform.localPosition = right;
        }
        else {
            m_btn_use.transform.localPosition = center;
        }

        foreach (StoreRoleItem item in rStoreDic.Values) {
            SkinVO vo = item.vo;
            if (vo.id == big.id) {
                vo.isCurBigChoose = true;
                item.updateCurSelect();
            }
            else {
                vo.isCurBigChoose = false;
                item.updateCurSelect();
            }
        }

        // The hero model is reloaded only when the previewed skin changes, and the -1 set in
        // OnShow forces the first load. A null asset leaves the layer empty.
        if (last_big_id != big.id) {
            MyTools.DestroyChildren(m_role_layer); 
            Common.res.GetHero(big.id.ToString(), delegate(Object asset) {
                if (asset != null) { 
                    GameObject go = asset as GameObject;
                    go.transform.parent = m_role_layer.transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                    go.GetComponent<AnimControl>().legState = -1;
                } 
            });
        }

        // Set before the asynchronous load finishes, so a repeat call for the same id does not
        // start a second load.
        last_big_id = big.id;
    }

    private void onUseClick(GameObject go) {
        // Acts on the entry last clicked, not on the equipped skin. Equip is requested only for an
        // owned skin or the entry with id -1.
        if (storeRoleVO != null) {
            setBigInfo(storeRoleVO);
            if (storeRoleVO.isGet || storeRoleVO.id == -1) {
                mStoreModel.DoEquipSkinAsk(storeRoleVO.id);
            }
        }   
    }

    /// <summary>
    /// Id of the skin whose hero model was last requested into m_role_layer; -1 means none.
    /// </summary>
    private int last_big_id = -1;
    /// <summary>
    /// Sub tab filter. It is not reset on hide, so the window reopens on the last chosen tab.
    /// </summary>
    private storeSubTabType subtype = storeSubTabType.all;
    private List<StoreSubTabItem> tablist = new List<StoreSubTabItem>();

    public override void OnShow(object data = null) {
        last_big_id = -1;
        Common.facade.RegisterResponder(this);
        MyTools.DestroyChildren(m_grid_list_normal.gameObject);
        m_scroll_list.ResetPos();
        initSubTab(); 
    }

    private void initSubTab() {
        storeSubTabType[] list = new storeSubTabType[] { 
            storeSubTabType.all,
            storeSubTabType.own
        };
        tablist.Clear();
        MyTools.DestroyChildren(m_tab_sub_grid.gameObject);
        for (int i = 0; i < list.Length; i++) {
            StoreSubTabItem tab = Common.res.AddChildLocal(m_tab_sub_grid.gameObject,"UI/Store/StoreSubTabItem").GetComponent<StoreSubTabItem>();
            tab.sub_type = list[i];
            if (tab.sub_type == subtype)
            {
                tab.setSelectTab();
            }
            tablist.Add(tab); 
            UIEventListener.Get(tab.gameObject).onClick = onSubTabClick;
        } 
        checkTabLabelColor();
        m_tab_sub_grid.repositionNow = true;
        // The list itself is drawn only when the skin list success notice arrives.
        mStoreModel.DoGetSkinListAsk();
    }

    private void onSubTabClick(GameObject go) {
        StoreSubTabItem tab = go.GetComponent<StoreSubTabItem>();
        // Clicking the active tab does nothing. A different tab rebuilds the list from the skins
        // already loaded, without sending a new request.
        if (tab.sub_type != subtype) {
            subtype = tab.sub_type;
            updateRoleList();
            m_scroll_list.ResetPos();
            checkTabLabelColor();
        } 
    }

    private void checkTabLabelColor() {
        for (int i = 0; i < tablist.Count; i++) {
            StoreSubTabItem item = tablist[i];
            if (item.sub_type != subtype)
            { 
                item.setcolor(false);
            }
            else {
                item.setcolor(true); 
            }
        }
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);
        last_big_id = -1;
        MyTools.DestroyChildren(m_role_layer);
        tablist.Clear();
        MyTools.DestroyChildren(m_tab_sub_grid.gameObject);

        // With storeRoleVO cleared, buy and use do nothing until an entry is clicked again.
        storeRoleVO = null;
        isFirst = true;
        MyTools.DestroyChildren(m_grid_list_normal.gameObject);
        m_scroll_list.ResetPos();

        rStoreDic.Clear();
    }

    private void onRoleInfoClick(GameObject go) {
        storeRoleVO = go.transform.parent.parent.GetComponent<StoreRoleItem>().vo;
        if (storeRoleVO != null) {
            setBigInfo(storeRoleVO);
        }
    }

    /// <summary>
    /// Owned skins come first, then descending sortId within each group. An unowned a against an
    /// owned b returns 1, so b goes ahead.
    /// </summary>
    public static int roleGet(SkinVO a, SkinVO b)
    {
        if (!a.isGet && b.isGet)
        {
            return 1;
        }
        else if (a.isGet && !b.isGet)
        {
            return -1;
        } 
        else 
        {
            return StoreRoleWinMediator.sortIdDesc(a, b);
        }
    }

    /// <summary>
    /// Descending sortId order; equal sortIds return 0.
    /// </summary>
    public static int sortIdDesc(SkinVO a,SkinVO b) {
        if (a.local.sortId< b.local.sortId)
        {
            return 1;
        }
        else if (a.local.sortId >b.local.sortId)
        {
            return -1;
        }
        return 0;
    }

    private void onBuyClick(GameObject go) {
        if (storeRoleVO == null) {
            return;
        }
        if (storeRoleVO.local.costType == 2)
        {
            // costType 2 is checked against coin and costType 3 against rmb. A shortfall shows a
            // tip instead of the alert, and any other costType does nothing.
            if (mInfoModel.selfRoleVO.coin < storeRoleVO.local.cost) {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("coin_less_tip")); 
                return;
            }
            // The alert passes its result to callBuyRole, and only a result of 1 sends the
            // purchase.
            Alert.ShowAlert(callBuyRole, Lang.Get("store_buy_role_coin_tip", storeRoleVO.local.cost), false, false, true);
        } 
        else if (storeRoleVO.local.costType == 3) {
            if (mInfoModel.selfRoleVO.rmb < storeRoleVO.local.cost)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("rmb_less_tip")); 
            } else
            Alert.ShowAlert(callBuyRole, Lang.Get("store_buy_role_rmb_tip", storeRoleVO.local.cost), false, false, true);
        }
    }
    
    private void callBuyRole(int isOk) {
        if (isOk == 1)
        { 
            // storeRoleVO is read when the alert is answered, so the purchase is for whichever
            // entry is selected at that moment.
            mStoreModel.DoBuyPicAsk(storeRoleVO.id);
        }
    }
}
