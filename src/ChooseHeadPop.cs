/*
 * Lets the player pick an avatar from either the system set or their custom pictures, shown as two
 * tabs over one looped list. OnShow registers for notifications and builds the tabs. Selecting a
 * tab recolors the tab labels and asks InfoModel for that tab's list. Both the list reply and the
 * change-success reply rebuild the list from InfoModel, so a successful change refreshes which
 * entry is marked. The selected tab survives tab rebuilds and is reset to sys on hide.
 */
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class ChooseHeadPop : GWindow, INoticeResponder
{
    public UIScrollViewLooper m_looper_view;

    public UIGrid m_grid_tab;

    private InfoModel mInfoModel;

    /// <summary>
    /// Reset to sys in OnHide, so a later show opens on the system tab.
    /// </summary>
    private EChangeHeadTab selectTabDef;

    private List<ChangeHeadTabItem> tablist = new List<ChangeHeadTabItem>();
    private IList<string> _noticeList = new string[2]{"m_http_get_head_icon_list_by_mmId_succ","m_http_set_change_head_icon_succ"};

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
            case "m_http_get_head_icon_list_by_mmId_succ":
                updatePicList();
                break;
            case "m_http_set_change_head_icon_succ":
                updatePicList();
                break;
        }
    }

    public override void OnShow(object data = null)
    {
        Common.facade.RegisterResponder(this);
        initTab();
    }

    private void initTab()
    {
        MyTools.DestroyChildren(m_grid_tab.gameObject);
        tablist.Clear();
        EChangeHeadTab[] array = new EChangeHeadTab[2]
        {
            EChangeHeadTab.sys,
            EChangeHeadTab.diy
        };
        for (int i = 0; i < array.Length; i++)
        {
            ChangeHeadTabItem component = Common.res.AddChildLocal(m_grid_tab.gameObject, "UI/Social/ChangeHeadTabItem").GetComponent<ChangeHeadTabItem>();
            component.change_head_tab = array[i];
            // Only the tab matching selectTabDef is toggled on when it is created.
            if (component.change_head_tab == selectTabDef)
            {
                component.setSelectTab(null);
            }
            UIEventListener.Get(component.gameObject).onClick = onTabClick;
            tablist.Add(component);
        }
        m_grid_tab.repositionNow = true;
        selectTab();
    }

    private void onTabClick(GameObject go)
    {
        ChangeHeadTabItem component = go.GetComponent<ChangeHeadTabItem>();
        // Clicking the current tab does nothing, so no repeated list request is sent.
        if (component.change_head_tab != selectTabDef)
        {
            selectTabDef = component.change_head_tab;
            selectTab();
        }
    }

    private void selectTab()
    {
        checkTabLabelColor();
        // Without mm_info no request is sent, and the list keeps its previous contents.
        if (!(mInfoModel.selfRoleVO.mm_info == null))
        {
            if (selectTabDef == EChangeHeadTab.sys)
            {
                mInfoModel.DoGetHeadIconListAsk(mInfoModel.selfRoleVO.mm_info.mm_role_Id);
            }
            else
            {
                mInfoModel.DoGetHeadCosListAsk(mInfoModel.selfRoleVO.mm_info.mm_role_Id);
            }
        }
    }

    private void updatePicList()
    {
        m_looper_view.Clear();
        m_looper_view.elementPrefabName = "UI/Social/ChooseHeadItem";
        if (selectTabDef == EChangeHeadTab.sys)
        {
            for (int i = 0; i < mInfoModel.headSysList.Count; i++)
            {
                HeadVO vo = mInfoModel.headSysList[i];
                // A system head counts as selected only when its id matches and the player has no
                // custom head set; a custom head overrides any matching system id.
                if (vo.mm_headId == mInfoModel.selfRoleVO.mm_info.mm_headId && mInfoModel.selfRoleVO.mm_info.mm_diyHeadId == string.Empty)
                {
                    vo.isSelect = true;
                }
                else
                {
                    vo.isSelect = false;
                }
                m_looper_view.AddElementVO(vo);
            }
        }
        else
        {
            for (int j = 0; j < mInfoModel.headCosList.Count; j++)
            {
                HeadVO cosVO = mInfoModel.headCosList[j];
                // A custom picture is selected when its id equals the player's custom head id.
                if (cosVO.diypicId == mInfoModel.selfRoleVO.mm_info.mm_diyHeadId)
                {
                    cosVO.isSelect = true;
                }
                else
                {
                    cosVO.isSelect = false;
                }
                m_looper_view.AddElementVO(cosVO);
            }
        }
        // Click handlers go on the looper's element objects after StartLoop. The clicked element's
        // VO is read at click time, so each handler acts on whichever entry that element shows.
        m_looper_view.StartLoop();
        for (int k = 0; k < m_looper_view.elementsList.Count; k++)
        {
            ChooseHeadItem component = m_looper_view.elementsList[k].GetComponent<ChooseHeadItem>();
            UIEventListener.Get(component.gameObject).onClick = onChooseClick;
        }
    }

    private void checkTabLabelColor()
    {
        for (int i = 0; i < tablist.Count; i++)
        {
            ChangeHeadTabItem changeHeadTabItem = tablist[i];
            if (changeHeadTabItem.change_head_tab != selectTabDef)
            {
                changeHeadTabItem.setcolor(false);
            }
            else
            {
                changeHeadTabItem.setcolor(true);
            }
        }
    }

    private void onChooseClick(GameObject go)
    {
        HeadVO headVO = go.GetComponent<ChooseHeadItem>().vo as HeadVO;
        // Clicking the already selected entry sends nothing. isSelect is set before the request,
        // and the success reply rebuilds the list and recomputes every flag from the player's
        // info.
        if (headVO != null && !headVO.isSelect)
        {
            headVO.isSelect = true;
            if (selectTabDef == EChangeHeadTab.sys)
            {
                // The second argument is false for a system head id and true for a custom picture
                // id.
                mInfoModel.DoHttpSetChangeHeadIconAsk(headVO.mm_headId, false);
            }
            else
            {
                mInfoModel.DoHttpSetChangeHeadIconAsk(headVO.diypicId, true);
            }
        }
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);
        selectTabDef = EChangeHeadTab.sys;
        m_looper_view.Clear();
        tablist.Clear();
        MyTools.DestroyChildren(m_grid_tab.gameObject);
    }
}
