/*
 * Routes framework notifications about preloading, server traffic, timeouts, network errors,
 * client updates and player state to UI, model and platform calls. The constructor registers the
 * singleton with Common.facade, so events arrive only after Instance() has been called once.
 * DestroyInstance removes it again. Several paths end in restartGame, which tears down the facade,
 * this instance, resources and both server objects before reloading scene 0. The APK download flow
 * keeps its own fields, isFrist and isNeedDownloadAPK, across notifications.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameManager : Game.FrameWork.Interfaces.INoticeResponder
{
    private static GameManager _instance = null;
    private StaticDataModel mStaticDataModel;
    /// <summary>
    /// Event types this responder returns from NotificationList.
    /// </summary>
    private IList<string> _noticeList = new string[]{"pre_load_succ","game_server_recive","game_server_send",
	"game_playerinfo_state_change","client_force_update","network_error","game_server_timeout",
	"gm_show_upload_apk","gm_sd_not_support_apk","gm_upload_apk_progress","GM_FILE_LOAD_ERR",
    "game_server_connect_send","game_conent_succ"};

    // Use this for initialization
    private GameManager()
    {        
		Common.facade.RegisterResponder(this);
        // The model is looked up once here and later used by the pre_load_succ handler.
        mStaticDataModel = Common.facade.RetrieveModel("StaticDataModel") as StaticDataModel;
    }
 
    public static GameManager Instance()
    {
        if(_instance == null)
        {
            _instance = new GameManager();
        }
        return _instance;
    }

    public static void DestroyInstance()
    {
        Common.facade.RemoveResponder(_instance);
        _instance = null;
        // These lines read Common.gServer and Common.battleServer, so restartGame must call this
        // before it sets those references to null.
        Common.gServer.gameEventHanlder = null;
        Common.battleServer.gameEventHanlder = null;
    }

    #region INoticeResponder methods

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        switch (note.Type)
        {
            case "pre_load_succ":

                Common.is_pre_load_succ = true;
                Common.ui.HidePreLoadWin();
                mStaticDataModel.LoadAllCsv();
                break;
            
            case "game_server_send":
                Common.ui.ShowNetWorkModal(NetModalWin.net_type_gs);
                break;
            case "battle_server_send":
                Common.ui.ShowNetWorkModal(NetModalWin.net_type_bs);
                break;

            case "game_server_recive":
            case "battle_server_recive":
                Common.ui.HideNetWorkModal();
                break;
            case "game_server_connect_send":
                Common.ui.ShowNetWorkModal(NetModalWin.net_type_gs);
                break;
            case "battle_server_connect_send":
                Common.ui.ShowNetWorkModal(NetModalWin.net_type_bs);
                break;
            case "game_conent_succ":
            case "battle_server_conent_succ":
                Common.ui.HideNetWorkModal();
                break;
            case "game_server_timeout":
                // The body is unboxed to int, which throws InvalidCastException if it holds any
                // other type.
                gameServerTimeOut((int)note.Body);
                break;
            case "game_playerinfo_state_change":
                onGamePlayerInfoStateChange((int)note.Body);
                break;

            case "client_force_update":
                onForceUpdate();
                break;

            case "network_error":
                // A null body shows the default localized text. A non-string body becomes a null
                // message through the as cast.
                if(note.Body == null)
                {
                    Confirm.ShowConfirm(restartGame, Lang.Get("notwork_err_tip"), Lang.Get("notwork_err_tip_btn"));
                }else
                {
                    Confirm.ShowConfirm(restartGame, note.Body as string , Lang.Get("notwork_err_tip_btn"));
                }
                break;
            case "gm_show_upload_apk":
                onShowUploadApk(note.Body as string);
                break;
            case "gm_sd_not_support_apk":
                onSdkNotSupport();
                break;
            case "gm_upload_apk_progress":
                onApkProgress();
                break;
            case "GM_FILE_LOAD_ERR":
                onFileLoadErr();
                break;
        }
    }
    #endregion

    private void onFileLoadErr()
    {
        // The CSV files are deleted before the restart prompt is shown.
        MyTools.deleteCSVFile();
        Confirm.ShowConfirm(restartGame, Lang.Get("m_loadcsv_file_fail"), Lang.Get("notwork_err_tip_btn"));
    }
    
    /// <summary>
    /// This flag is never reset, so only the first progress notification opens the update window
    /// for this instance.
    /// </summary>
    private bool isFrist = true;
    private void onApkProgress()
    {
        if (isFrist)
        {
            isFrist = false;
            Common.ui.OpenPopUpWindow("UI/Common/UpdateAPK", null, true);    
        }
    }
    
    private void onSdkNotSupport()
    {
        MyTools.openView();
    }

    private string isNeedDownloadAPK = string.Empty;
    private void onShowUploadApk(string isexist)
    {
        // Only the exact string "true" takes this branch. Null or any other text shows the
        // download dialog, whose callback passes 1 to continue or anything else to quit.
        if (isexist == "true")
        {
            // This string is handed to the Android update call in toUploadApk.
            isNeedDownloadAPK = "false";
            callDownloadApk(1);
        }
        else
        {
            isNeedDownloadAPK = "true";
            APKLoad.ShowApkLoad(callDownloadApk, Common.downloadName,Common.downloadSize);    
        }
    }

    private void callDownloadApk(int isOk)
    {
        if (isOk == 1)
        {
            toUploadApk();
        }else
        {
            Application.Quit();    
        }
    }
    
    private void toUploadApk()
    {
        // The using block disposes the Java object reference once the call returns.
        using (AndroidJavaObject jo = new AndroidJavaObject("com.mm.kjsn.UpdateApkManager"))
        {
            jo.Call("upToDateAPK",Common.downloadUrl,Common.downloadName,isNeedDownloadAPK);
        }
    }

	void gameServerTimeOut(int type)
	{
		Common.ui.HideNetWorkModal();
        NGUIDebug.Log("gameServerTimeOut+++++++++++++++++++++gsclose");
		// Each type is checked separately. net_type_mm is turned into a network_error notification
		// with a null body, which the handler above shows with the default localized tip.
		if(type==NetModalWin.net_type_gs)
		{
			Common.gServer.onNoConention();
		}
		if (type == NetModalWin.net_type_bs)
		{
			Common.battleServer.onNoConention();
		}
		if (type == NetModalWin.net_type_mm)
		{
			Common.facade.SendNotification("network_error");
		}
	}

    private void restartGame()
    {
        Debug.Log("restart");
		// The facade and this singleton are destroyed first. Each server is closed before its
		// GameObject is destroyed and its static reference cleared.
		AppFacade.DestroyInstance();
		DestroyInstance();
		Common.res.UnloadAll();
		Common.gServer.Close();
        NGUIDebug.Log("restartGame+++++++++++++++++++++gsclose");
		MyTools.Destroy(Common.gServer.gameObject);
		Common.gServer = null;
		Common.battleServer.DOCloseLinkBattleServer();
		MyTools.Destroy(Common.battleServer.gameObject);
		Common.battleServer = null;
		Common.isLoginSucc = false;
		Application.LoadLevel (0);
    }

	void onForceUpdate()
	{
        // Value 2 gives the optional-update prompt. Any other value is passed to UpdatePop as its
        // third argument.
        if (Common.isShowUpdate == 2)
        {
            //可以选择更新
            UpdateChoosePop.UploadChooseAlert(chooseUpdateBack, Common.client_force_update);
        }else
        {
            UpdatePop.ShowUpdatePop(clientforceUpdate, Common.client_force_update, Common.isShowUpdate);
        }
	}

    private void chooseUpdateBack(int isOk)
    {
        bool isExiy = true;
        if (isOk == 1)
        {
            isExiy = false;
            checkFileExit();
            if(isExiy) Application.Quit();
        }else
        {
            // Declining the optional update re-sends pre_load_succ, which hides the preload window
            // and loads the CSV data through NotifyHandler.
            Common.facade.SendNotification("pre_load_succ");
        }
    }

	private void clientforceUpdate(int isOk)
	{
	    bool isExiy = true;
        if (isOk == 1)
        {
            isExiy = false;
            checkFileExit();
        }
        // Only an isOk other than 1 reaches Application.Quit. A value of 1 starts the file check
        // instead.
        if(isExiy) Application.Quit();
	}

    private void checkFileExit()
    {
        using (AndroidJavaObject jo = new AndroidJavaObject("com.mm.kjsn.UpdateApkManager"))
        {
            jo.Call("isExistfile",Common.downloadName);
        }
    }

    void onGamePlayerInfoStateChange(int state)
    {
        // A value of 1 in field 0 triggers a role info request. Fields 1 and 2 are always copied
        // into ClientSocketState, and the kuang notification is always sent afterwards.
        if (MyTools.BitFieldValue(state, 0) == 1)
        {
            (Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel).DoRoleInfoAsk();
        }

        ClientSocketState.gm_player_change_nick_update = MyTools.BitFieldValue(state, 1);
        ClientSocketState.gm_player_kuang_update = MyTools.BitFieldValue(state, 2);
        Common.facade.SendNotification("gm_player_kuang_update");
    }

}
