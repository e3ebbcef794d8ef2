/*
 * Lists every avatar frame from the static frame table in one looped view, merged with the frames
 * the player owns, and lets the player switch to an owned frame. OnShow registers for
 * notifications and requests the owned-frame list. That reply and the frame-change success reply
 * both rebuild the whole list.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class ChoosekuangPop : GWindow, INoticeResponder
{
    public UIScrollViewLooper m_looper_view;

    private InfoModel mInfoModel;
    private IList<string> _noticeList = new string[2]{"m_http_set_change_head_kuang_succ","m_http_get_head_kuang_list_by_mmid_succ"};
    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "m_http_get_head_kuang_list_by_mmid_succ":
                updatePicKuangList();
                break;
            case "m_http_set_change_head_kuang_succ":
                updatePicKuangList();
                break;
        }
    }

    public override void OnShow(object data = null)
    {
        Common.facade.RegisterResponder(this);
        mInfoModel.DoGetHeadKuangListAsk();
    }

    private void updatePicKuangList()
    {
        m_looper_view.Clear();
        m_looper_view.elementPrefabName = "UI/Social/ChooseHeadKuangItem";
        List<KuangVO> list = new List<KuangVO>();
        foreach (StaticKuangVO staticKuangVO in StaticDataModel.mStaticKuangDic.Values)
        {
            KuangVO kuangVO;
            // Owned frames reuse the VO stored in kuangGetDic, so the flags set here stay on those
            // objects. Unowned frames get a fresh VO with only picId and isHas set.
            if (mInfoModel.kuangGetDic.ContainsKey(staticKuangVO.picId))
            {
                kuangVO = mInfoModel.kuangGetDic[staticKuangVO.picId];
                kuangVO.isHas = true;
            }
            else
            {
                kuangVO = new KuangVO();
                kuangVO.picId = staticKuangVO.picId;
                kuangVO.isHas = false;
            }
            kuangVO.local = staticKuangVO;
            if (kuangVO.picId == mInfoModel.selfRoleVO.mm_info.mm_kuangId)
            {
                kuangVO.isSelect = true;
            }
            else
            {
                kuangVO.isSelect = false;
            }
            list.Add(kuangVO);
        }
        // Sorted by sortId from largest to smallest, e.g. sortIds 3, 7, 5 become 7, 5, 3. Equal
        // sortIds compare as 0, so their relative order is not fixed by List.Sort.
        list.Sort(sortIdDesc);
        for (int i = 0; i < list.Count; i++)
        {
            m_looper_view.AddElementVO(list[i]);
        }
        m_looper_view.StartLoop();
        m_looper_view.ScrollToPos();
        for (int j = 0; j < m_looper_view.elementsList.Count; j++)
        {
            ChooseHeadKuangItem component = m_looper_view.elementsList[j].GetComponent<ChooseHeadKuangItem>();
            UIEventListener.Get(component.gameObject).onClick = onChooseKuangClick;
        }
    }

    /// <summary>
    /// Comparison for List.Sort that orders by descending local.sortId: when a has the smaller
    /// sortId it returns 1, which places a after b.
    /// </summary>
    public static int sortIdDesc(KuangVO a, KuangVO b)
    {
        if (a.local.sortId < b.local.sortId)
        {
            return 1;
        }
        if (a.local.sortId > b.local.sortId)
        {
            return -1;
        }
        return 0;
    }

    private void onChooseKuangClick(GameObject go)
    {
        KuangVO kuangVO = go.GetComponent<ChooseHeadKuangItem>().vo as KuangVO;
        // Only an owned frame that is not already in use sends a change request; clicks on any
        // other frame are ignored.
        if (kuangVO != null && !kuangVO.isSelect && kuangVO.isHas)
        {
            mInfoModel.DoHttpSetChangeHeadKuangAsk(kuangVO.picId);
        }
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);
        m_looper_view.Clear();
    }
}
