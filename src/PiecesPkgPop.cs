/*
 * Popup that lists piece packages. OnShow asks the store model for the list, and the
 * MV_GET_PIECES_PKG_SUCC notice rebuilds the grid from StoreModel.piecesPkgList sorted by
 * descending sortId. Each entry is a PiecesItem prefab, and clicking one opens a reward info popup
 * for that piece's id. Both buttons close the popup by its window name, and hiding destroys the
 * entries and resets the scroll position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Utils;
using Game.FrameWork.Interfaces;
using sproto;

public class PiecesPkgPop : GWindow, INoticeResponder
{

    public GameObject m_btn_ok;

    public GameObject m_btn_close_all;

    public UIScrollView m_scroll_pieces;

    public UIGrid m_grid_pieces;

    private StoreModel mStoreModel;

    /// <summary>
    /// Only this notice is handled; NotifyHandler ignores any other type.
    /// </summary>
    private IList<string> _noticeList = new string[] { 
        StoreNote.MV_GET_PIECES_PKG_SUCC
    };  

    #region LIFECYCLE  
    private void Awake () {
        mStoreModel = Common.facade.RetrieveModel(StoreModel.NAME) as StoreModel;
        UIEventListener.Get(m_btn_ok).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close_all).onClick = onCloseClick;
    }

    private void onCloseClick(GameObject go) {
        Common.ui.ClosePopUpWinByName(winName);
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
            case StoreNote.MV_GET_PIECES_PKG_SUCC:
                getInfo();
                break;
        } 
    }
    #endregion

    private void getInfo() {
        // Old entries are cleared first so they do not pile up when the success notice arrives
        // more than once.
        MyTools.DestroyChildren(m_grid_pieces.gameObject);
        m_scroll_pieces.ResetPos();
        // The model's own list is sorted in place, so its new order stays on the model after this
        // call.
        mStoreModel.piecesPkgList.Sort(sortIdDesc); 
        for (int i = 0; i < mStoreModel.piecesPkgList.Count; i++) {
            GameObject bg = Common.res.AddChildLocal(m_grid_pieces.gameObject,"UI/Store/PiecesItem");
            PiecesItem item = bg.GetComponent<PiecesItem>();
            item.vo = mStoreModel.piecesPkgList[i];
            // UIDragScrollView lets a drag that starts on an entry scroll the view instead of
            // stopping at the item.
            bg.AddComponent<UIDragScrollView>();
            UIEventListener.Get(bg).onClick = onPiecesClick;
        }
        m_grid_pieces.repositionNow = true;
    }

    private static System.Comparison<PiecesVO> dv;

    /// <summary>
    /// Orders by sortId from high to low. With a.sortId 5 and b.sortId 9 it returns 1, so the entry
    /// with 9 comes first. Equal sortIds return 0, and List.Sort does not keep their order.
    /// </summary>
    public static int sortIdDesc(PiecesVO a, PiecesVO b) {
        if (a.localvo.sortId < b.localvo.sortId)
        {
            return 1;
        }
        else if (a.localvo.sortId > b.localvo.sortId)
        {
            return -1;
        }
        return 0;
    }

    private void onPiecesClick(GameObject go) {
        PiecesVO vo = go.GetComponent<PiecesItem>().vo;
        if (vo != null) {
            RewardDropVO data = new RewardDropVO();
            // Builds a RewardDropVO with the piece drop type and the package id, which the reward
            // info popup receives as its data.
            data.type = RewardDropVO.dorp_type_picec;
            data.id = vo.id;
            Common.ui.OpenPopUpWindow("UI/Reward/RewardInfoPop",data);
        }
    }

    public override void OnShow(object data = null) {
        // Nothing is drawn here; the grid is filled in getInfo once the model's success notice
        // arrives.
        mStoreModel.DoGetPiecesPkgAsk();
    }

    public override void OnHide() {
        MyTools.DestroyChildren(m_grid_pieces.gameObject);
        m_scroll_pieces.ResetPos();
    }
}
