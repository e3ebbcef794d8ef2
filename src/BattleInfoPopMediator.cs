/*
 * Shows a selected role's battle statistics and season rank history in a popup, driven by
 * InfoModel and RankModel notifications. OnShow registers for notifications, blanks the view and
 * asks InfoModel for battle info on InfoModel.roleInfoVOSelect. The battle-info reply fills the
 * labels and then asks RankModel for the rank history. The history reply rebuilds the season list,
 * so the list only appears after the stats have arrived. Clicking a season row opens a detail
 * popup, and OnHide clears the view and unregisters.
 */
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class BattleInfoPopMediator : GWindow, INoticeResponder
{
    public BaseInfoItem m_baseinfo_item;

    public UILabel m_txt_zdjs;

    public UILabel m_txt_gjzs;

    public UILabel m_txt_jszs;

    public UILabel m_txt_bscs;

    public UILabel m_txt_q5m;

    public UILabel m_txt_lv;

    public UIScrollView m_scroll_view;

    public UIGrid m_grid_list;

    private InfoModel mInfoModel;

    private RankModel mRankModel;

    /// <summary>
    /// Returned by NotificationList; NotifyHandler switches on the same three names, so adding one
    /// needs a case in both places.
    /// </summary>
    private IList<string> _noticeList = new string[3]
    {
        "m_httpclient_get_palyer_info_by_mmid_succ",
        "mv_get_role_battle_info_by_id_succ",
        "mv_get_duan_wei_history_succ"
    };

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        mRankModel = Common.facade.RetrieveModel("RankModel") as RankModel;
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_role_battle_info_by_id_succ":
                updateInfo();
                break;
            case "mv_get_duan_wei_history_succ":
                updateList();
                break;
            case "m_httpclient_get_palyer_info_by_mmid_succ":
                onGetHttpGetPlayerInfoSucc();
                break;
        }
    }

    private void onGetHttpGetPlayerInfoSucc()
    {
        // Both the selected role and its mminfo must exist; otherwise the base info item keeps its
        // current data.
        if (mInfoModel.roleInfoVOSelect != null && mInfoModel.roleInfoVOSelect.mminfo != null)
        {
            m_baseinfo_item.vo = mInfoModel.roleInfoVOSelect.mminfo;
        }
    }

    public override void OnShow(object data = null)
    {
        Common.facade.RegisterResponder(this);
        clearInfo();
        // With no selected role, or a roleId of 0 or less, no request is sent, so the labels keep
        // the "--" set by clearInfo.
        if (mInfoModel.roleInfoVOSelect != null && mInfoModel.roleInfoVOSelect.roleId > 0)
        {
            mInfoModel.DoGetRoleBattleInfoAsk(mInfoModel.roleInfoVOSelect.roleId);
        }
    }

    public override void OnHide()
    {
        clearInfo();
        Common.facade.RemoveResponder(this);
    }

    private void clearInfo()
    {
        // Resets the scroll position and empties the grid so rows from the previously shown role
        // do not linger; only three stat labels are reset here, and the others keep their last
        // text until updateInfo runs.
        m_scroll_view.ResetPos();
        MyTools.DestroyChildren(m_grid_list.gameObject);
        m_txt_zdjs.text = "--";
        m_txt_gjzs.text = "--";
        m_txt_jszs.text = "--";
    }

    private void updateInfo()
    {
        // Unity's == treats a destroyed object as null, so a reply that arrives after this window
        // is destroyed is ignored.
        if (!(base.gameObject == null) && mInfoModel.roleInfoVOSelect.roleId > 0)
        {
            mRankModel.DoGetDuanWeiHistoryAsk(mInfoModel.roleInfoVOSelect.roleId);
            m_txt_lv.text = Lang.Get("txt_lv_tip", mInfoModel.roleInfoVOSelect.lv);
            m_baseinfo_item.vo = mInfoModel.roleInfoVOSelect.mminfo;
            m_txt_zdjs.text = mInfoModel.roleInfoVOSelect.killMax.ToString();
            m_txt_gjzs.text = mInfoModel.roleInfoVOSelect.winCount.ToString();
            m_txt_jszs.text = mInfoModel.roleInfoVOSelect.killSum.ToString();
            m_txt_bscs.text = mInfoModel.roleInfoVOSelect.battleCount.ToString();
            m_txt_q5m.text = mInfoModel.roleInfoVOSelect.rank5Count.ToString();
        }
    }

    private void updateList()
    {
        if (!(base.gameObject == null))
        {
            m_scroll_view.ResetPos();
            MyTools.DestroyChildren(m_grid_list.gameObject);
            // Adds one SeasonItem prefab instance per record; an empty record list leaves the grid
            // empty.
            for (int i = 0; i < mRankModel.seasonRankRecordList.Count; i++)
            {
                SeasonItem component = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Social/SeasonItem").GetComponent<SeasonItem>();
                component.vo = mRankModel.seasonRankRecordList[i];
                UIEventListener.Get(component.gameObject).onClick = onItemClick;
            }
            // Tells the UIGrid to lay out the newly added children.
            m_grid_list.repositionNow = true;
        }
    }

    private void onItemClick(GameObject go)
    {
        SeasonRankRecordVO vo = go.GetComponent<SeasonItem>().vo;
        if (vo != null)
        {
            // The detail popup receives the record's seasonId under "duanwei" and its jifen value
            // under "jifen".
            Hashtable hashtable = new Hashtable();
            hashtable["duanwei"] = vo.seasonId;
            hashtable["jifen"] = vo.jifen;
            Common.ui.OpenPopUpWindow("UI/Social/SeasonInfoShowPop", hashtable, true);
        }
    }
}
