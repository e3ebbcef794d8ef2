/*
 * Loading window that brings in the battle scene and hands off to the battle UI. If a leftover
 * scene is loaded, OnShow asks SceneTools to unload it, and the resulting "unload_scene_succ"
 * notification starts the load; otherwise OnShow starts loading at once. The load holds activation
 * so Update can show progress, then lets the scene activate and sends the battle apply request
 * once. Replies arrive through NotifyHandler. Success activates the battle scene and switches to
 * the battle window. Failure shows an alert that either retries or returns to the main window.
 */
using Game.FrameWork.Interfaces;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchScene : GWindow, INoticeResponder
{
    public UIProgressBar m_bar_loading;
    public UILabel m_txt_loading;


    private BattleModel mBattleModel;

    void Awake()
    {
        mBattleModel = Common.facade.RetrieveModel("BattleModel")as BattleModel;
    }
    private AsyncOperation mAsyncOperation;
    /// <summary>
    /// The displayed value for the last stretch of loading, eased from 0.9 toward 1.
    /// </summary>
    private float perc = 0.9f;
    IEnumerator LoadScene()  
    {
        yield return new WaitForEndOfFrame();
        mAsyncOperation = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);
        // While activation is held, Unity stops the reported progress at 0.9, which is why Update
        // splits at that value.
        mAsyncOperation.allowSceneActivation = false;
        yield return mAsyncOperation;
    }
    bool needSendApply = true;
    void Update()
    {
        if (mAsyncOperation != null)
        {
            if (mAsyncOperation.progress < 0.9f)
            {
                float perNum = mAsyncOperation.progress;

                m_bar_loading.value = perNum;
                // For example, a progress of 0.5 sets the bar to 0.5 and the text to "50%".
                m_txt_loading.text = Mathf.CeilToInt(perNum * 100) + "%";
            }
            else   //else让原来90%跳到100%
            {
                mAsyncOperation.allowSceneActivation = true;
                if (mAsyncOperation.progress < 1)
                {
                    mAsyncOperation.allowSceneActivation = true;
                    // Each frame closes a tenth of the remaining gap, so 0.9 becomes 0.91, then
                    // 0.919.
                    perc = Mathf.Lerp(perc, 1, 0.1f);   //非线性插值运算  Mathf.Lerp(x,y,t) 基于t的比率返回从x到y的插值
                    m_bar_loading.value = perc;
                    m_txt_loading.text = Mathf.CeilToInt(perc * 100) + "%";
                }
                else
                {
                    // needSendApply limits the request to one per load; OnHide sets it back to
                    // true.
                    if (needSendApply)
                    {
                        needSendApply = false;
                        mBattleModel.DoApplyBattleAsk();
                    }
                }


            }
        }
    }

    IList<string> _noticeList = new string[]{
    "mv_start_battle_back",
    "mv_apply_battle_fail",
    "mv_battle_need_go_to_main_win_err",
    "unload_scene_succ"
    };


    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        switch (note.Type)
        {
            case "mv_start_battle_back":
                onStartBattleSucc();
                break;
            case "mv_apply_battle_fail":
            case "mv_battle_need_go_to_main_win_err":
                onBattleApplyBack();
                break;
            case "unload_scene_succ":
                Debug.Log("+++++++++++++++UNLOAD_SCENE_SUCC++++++++++++++++++++++");
                StartCoroutine(LoadScene());
                break;
        }
    }

    private void onBattleApplyBack()
    {
        Alert.ShowAlert(callBack, Lang.Get("m_battle_applyerr_tip"), Lang.Get("m_battle_applyerr_ok_tip"),
            Lang.Get("m_battle_applyerr_cancel_tip"), false, false, true);
    }
    private void callBack(int isOk)
    {
        if (isOk == 1)
        {
            mBattleModel.DoApplyBattleAsk();
        }
        else
        {
            onCancelSucc();
        }
    }
    private void onStartBattleSucc()
    {
        SceneManager.SetActiveScene(SceneManager.GetSceneAt(1));
        Common.ui.SwitchWin("UI/Battle/BattleWin", null, true, false);
    }
    private void onCancelSucc()
    {
        Common.ui.SwitchWin("UI/Main/MainUIWin", null, true, false);
        Common.m_sceneTools.callUnloadScene();
    }
    public override void OnShow(object data = null)
    {
        if (data != null)
        {
            if ((bool)data)
            {
                Common.gServer.onNoConention();
            }
        }

        if (SceneManager.sceneCount > 1)
        {
            Common.m_sceneTools.callUnloadScene();
        }
        else
        {
            StartCoroutine(LoadScene());
        }

    }


    public override void OnHide()
    {
        // Clearing the operation stops Update from touching the bar until the next load starts.
        needSendApply = true;
        mAsyncOperation = null;
    }
}
