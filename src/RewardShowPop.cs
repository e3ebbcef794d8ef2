/*
 * Popup that shows a reward list through RewardShowLayer. OnShow reads an optional Hashtable with
 * a callback and a list. It places the three particle effects one sorting order above their parent
 * panel and starts the reveal from y 50. Closing runs the callback once and clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class RewardShowPop : GWindow
{
    public RewardShowLayer reward_layer;
    public GameObject m_btn_close;

    public ParticleSortLayer m_ps_1, m_ps_2, m_ps_3;

    private MyTools.CallBack callBack;

    InfoModel mInfoModel;

    void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;

        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
    }

    void onCloseClick(GameObject go)
    {
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnShow(object data = null)
    {
        List<RewardDropVO> dataList = new List<RewardDropVO>();

        if (data != null)
        {
            Hashtable table = data as Hashtable;
            // data is cast with as, so it must be a Hashtable. Without a list key the empty list
            // is used, and only the sound plays.
            if (table.ContainsKey("callback"))
            {
                callBack = table["callback"] as MyTools.CallBack;
            }

            if (table.ContainsKey("list"))
            {
                dataList = table["list"] as List<RewardDropVO>;
            }
        }

        int sortLayer = m_ps_1.transform.parent.GetComponent<UIPanel>().sortingOrder + 1;
        m_ps_1.setParticleSystemSortLayer(sortLayer);
        m_ps_2.setParticleSystemSortLayer(sortLayer);
        m_ps_3.setParticleSystemSortLayer(sortLayer);

        reward_layer.defaultFromY = 50;
        reward_layer.setRewardList(dataList);
    }

    public override void OnHide()
    {
        callBack = null;
    }

}
