/*
 * Runs the settings pop-up. The main-BGM and effect-sound buttons flip flags on Common.audio and
 * show the matching open or close objects. Other buttons copy Common.qq_qun, clear downloaded
 * images, or close the window. OnShow fills the Common.qq_qun, client version and resource version
 * labels and refreshes the audio buttons. It also asks InfoModel for the fans chat state, and the
 * reply to that request sets the pm toggle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

public class SettingWinMediator : GWindow, INoticeResponder {
    public GameObject m_btn_close;
    public GameObject m_btn_close_all;
    public GameObject m_btn_ok;

    public GameObject m_btn_battle;
    public GameObject m_btn_main;

    public GameObject m_go_b_open;
    public GameObject m_go_b_close;
    public GameObject m_go_m_open;
    public GameObject m_go_m_close;

    public GameObject m_btn_copy;
    public GameObject m_btn_haoping;
    public GameObject m_btn_clear;

    public UILabel m_txt_res;
    public UILabel m_txt_ver;
    public UILabel m_txt_qq;

    public GameObject m_go_pm_open;
    public GameObject m_go_pm_close;
    public GameObject m_btn_pm;

    public GameObject m_btn_yx;
    public GameObject m_go_yx_open;
    public GameObject m_go_yx_close;

    private InfoModel mInfoModel;
    /// <summary>
    /// Fans chat state: 1 shows m_go_pm_open and any other value shows m_go_pm_close. It is set
    /// from the server reply and by onPmClick.
    /// </summary>
    private int pingbistate;

    private IList<string> _noticeList = new List<string>
    {
        "mv_get_fans_chat_state_succ"
    };

    void Awake() {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;

        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close_all).onClick = onCloseClick;
        UIEventListener.Get(m_btn_ok).onClick = onOkClick;

        UIEventListener.Get(m_btn_main).onClick = onMainClick;

        UIEventListener.Get(m_btn_battle).onClick = onBattleClick;

        UIEventListener.Get(m_btn_copy).onClick = onCopyClick;
        UIEventListener.Get(m_btn_haoping).onClick = onHaopingClick;
        UIEventListener.Get(m_btn_clear).onClick = onClearClick;

        UIEventListener.Get(m_btn_pm).onClick = onPmClick;

        UIEventListener.Get(m_btn_yx).onClick = onYXClick;
    }

    private void onYXClick(GameObject go)
    {
        Common.audio.isPlayEffectSound = !Common.audio.isPlayEffectSound;
        setYXBtn();
    }

    private void setYXBtn()
    {
        // The two objects are set opposite, so exactly one of them is visible.
        m_go_yx_close.SetActive(!Common.audio.isPlayEffectSound);
        m_go_yx_open.SetActive(Common.audio.isPlayEffectSound);
    }

    private void onOkClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onBattleClick(GameObject go)
    {
    }

    private void setBattleBtn()
    {
        
    }



    private void onMainClick(GameObject go)
    {
        Common.audio.isPlayMainBGM = !Common.audio.isPlayMainBGM;
        setMainBtn();
    }

    private void setMainBtn()
    {
        m_go_m_close.SetActive(!Common.audio.isPlayMainBGM);
        m_go_m_open.SetActive(Common.audio.isPlayMainBGM);
    }

    private void onCopyClick(GameObject go)
    {
        MyTools.copyTextTo(Common.qq_qun);
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("copy_qq_succ_tip"));
    }

    private void onHaopingClick(GameObject go)
    {
    }

    private void onClearClick(GameObject go)
    {
        Common.imgDownload.clearImg(true);
    }


    private void onPmClick(GameObject go)
    {
        int tag = pingbistate;
        // Only 0 and 1 are swapped; any other stored value is sent back unchanged.
        if (tag == 0)
        {
            tag = 1;
        }
        else if (tag == 1)
        {
            tag = 0;
        }

        // The toggle is redrawn and stored before the request goes out, so the button does not
        // wait for a reply.
        setPmBtn(tag);

        mInfoModel.DoSetFansChatAsk(tag);
    }

    private void setPmBtn(int pingbi)
    {
        pingbistate = pingbi;
        bool choose = pingbi == 1 ? true : false;
        m_go_pm_open.SetActive(choose);
        m_go_pm_close.SetActive(!choose);
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        string type = note.Type;
        switch (type)
        {
            case "mv_get_fans_chat_state_succ":
                // The notice body must be a boxed int, or the cast throws InvalidCastException.
                onGetfansChatStateSucc((int)note.Body);
                break;
        }
    }

    private void onGetfansChatStateSucc(int isRefuse)
    {
        pingbistate = isRefuse;
        setPmBtn(pingbistate);
    }

    public override void OnHide()
    {
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public override void OnShow(object data)
    {
        // The label shows Common.qq_qun passed through MyTools.stringLine, while the copy button
        // copies the raw value.
        m_txt_qq.text = MyTools.stringLine(Common.qq_qun);

        // m_btn_haoping is hidden on every show.
        m_btn_haoping.SetActive(false);

        setBattleBtn();
        setMainBtn();
        setYXBtn();

        m_txt_ver.text = "ver:" + ClientInfo.Instance.version;
        // After "res:", the label joins the local resource version and Common.remoteResVersion
        // with an underscore.
        m_txt_res.text = "res:" + ClientInfo.Instance.resVersion + "_" + Common.remoteResVersion;

        // The pm toggle keeps its last drawn state until the reply notice arrives.
        mInfoModel.DoGetFansChatStateAsk();
    }
    
}
