/*
 * Keeps the signed-in player's own role data and the data of one other selected role, and drives
 * account login, game-server login, reconnection and profile edits. Requests go out through Do…Ask
 * methods, either as JSON over Common.mm_http_clinet or as typed messages over Common.gServer.
 * Replies come back as facade notices, and NotifyHandler routes each one by name to its on…Back
 * handler. The handlers update mSelfRoleVO, mRoleInfoVO and the cached lists, then broadcast an
 * mv_ or m_http notice for views. Many requests store their arguments in last_… fields so the
 * reply handler can apply them, so only one request of each such kind should be in flight at a
 * time. Start-up runs the HTTP login first, then the game-server login, then the switch to the
 * main window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Core;
using Game.FrameWork;
using Game.FrameWork.Interfaces;
using LitJson;

/// <summary>
/// Login path chosen by DoHttpLoginMMCenterAsk and recorded in lastLoginType. mmDev is the
/// device-id login, mmAcc covers both phone-number paths (password or verify code), and mmProof is
/// the stored login proof.
/// </summary>
public enum loginType
{
    mmDev = 0,
    mmAcc,
    mmProof,
}
//信息模块
public class InfoModel : Model, INoticeResponder
{
    public const string NAME = "InfoModel";
    /// <summary>
    /// Own role. clearInfo replaces it with a new object, and RoleVO.Parse merges into it on the
    /// HTTP login and role-info replies, so views should read it through selfRoleVO each time
    /// instead of keeping a reference.
    /// </summary>
    private RoleVO mSelfRoleVO = new RoleVO();//个人信息
    /// <summary>
    /// Role currently being viewed. It is filled from the game-server role-data and honor replies
    /// and from the HTTP player-info replies, which apply profile data only when their id matches
    /// its mmId.
    /// </summary>
    private RoleInfoVO mRoleInfoVO = new RoleInfoVO();//当前选择为角色信息
    public string uploadFileId = string.Empty;
    public long lastRoleId;
    public bool isShowAddListLayer;
    /// <summary>
    /// Starts at -2, and clearInfo sets it back to -2 when the game server reports a different
    /// account.
    /// </summary>
    public int lastHeadPicId = -2;//上次获取的角色头像Id
    public string lastdiyPicId = string.Empty;//上次获取的角色diy头像Id
    /// <summary>
    /// Each DoHttpLoginMMCenterAsk call sets this from its changwin argument. A successful
    /// game-server login consumes it once and switches to the main window. Reconnects and the
    /// re-login after a password change pass false, so the current window stays.
    /// </summary>
    private bool needChangeWin = true;
    /// <summary>
    /// Phone number from the last bind request; it is copied into Common.mm_login_acc only when the
    /// bind reply succeeds.
    /// </summary>
    private string last_bind_phone = string.Empty;
    /// <summary>
    /// Phone number and caller-escaped password from the last set-password request, reused for an
    /// automatic re-login when the reply belongs to the own account.
    /// </summary>
    private string last_setpwd_phone_num=string.Empty;
    private string last_setpwd_pwd = string.Empty;

    /// <summary>
    /// Notice names returned by NotificationList. HTTP replies arrive under the same path string
    /// the request put in msgurl; for example, a request with msgurl "account/setPassword" is
    /// answered under the notice "account/setPassword".
    /// </summary>
    private IList<string> _noticeList = new string[]
	{ 
        "csvs_load_succ",
        "game_no_conention",
         "game_conent_succ",
		"gm_need_get_ip",
		"gm_get_ip_succ",
		"gm_get_lbs_succ",

		"account/getRandNickname",
		"account/registerByPhone",
		"account/registerByDevId",
		"account/loginByPhone",
		"account/loginByVerifyCode",
        "account/loginByDevId",
        "account/loginByProof",
		"account/updateShowSex",
		"account/updateShowArea",
		"account/getPlayerInfo",
		"headRing/getHeadRingListByUserId",
		"headRing/changeHeadRing",
        "headIcon/getHeadIconListByUserId",
        "photoWall/getPhotoWallByUserIdPassed",
        "headIcon/changeHeadIcon",
		"account/getPlayerInfoWithSocial",
        "social/giveFlowerList",
        "social/getOfferCharmRank",
		"account/bindTelephone",
        "social/thumbUp",
         "phoneVerifyCode/sendVerifyCode",
         "account/checkTelephoneOk",
         "account/setPassword",
         "photoWall/getRandPhotoName",
         "photoWall/uploadPhotoWall",
         "photoWall/deletePhotoWall",
         
        "remote_notice_LoginBack",
        "remote_notice_GetMyAllRoleInfoBack",
        "remote_notice_GetRoleDataBack",
        "remote_notice_GetRoleHonorBack",
        "remote_notice_ChangeNamePriceBack",
        "remote_notice_ChangeNameBack",
        "remote_notice_SendFlowerBack",
        "remote_notice_AddBlackListBack",
        "remote_notice_RemoveBlackListBack",
        "remote_notice_GetShareDataBack",
        "remote_notice_GetFansChatStateBack",
        "remote_notice_SetFansChatBack",
        "m_httpclient_sid_err",
	};
    public InfoModel()
    {
        // Registers itself with the facade during construction, so no separate start call is
        // needed before notices can reach NotifyHandler.
        Common.facade.RegisterResponder(this);
    }

    /// <summary>
    /// Returns the current object; clearInfo can replace it.
    /// </summary>
    public RoleVO selfRoleVO
    {
        get
        {
            return mSelfRoleVO;
        }
    }
    public RoleInfoVO roleInfoVOSelect
    {
        get
        {
            return mRoleInfoVO;
        }
    }
    /// <summary>
    /// Returns the same fixed subscription list instance on every call.
    /// </summary>
    public IList<string> NotificationList()
    {
       
       return _noticeList;
    }

    /// <summary>
    /// Dispatches on the notice name. HTTP replies carry an HttpReceiveMsgVO body and game-server
    /// replies a RemoteMessageVO body, each cast with as, so a body of any other type reaches the
    /// handler as null. The connection and location notices carry no body that is used here.
    /// </summary>
    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        switch (note.Type)
        {
            case "csvs_load_succ":
                // Once the CSV data is loaded, the proof login starts automatically, except in
                // battle-test mode. With no stored proof, DoHttpLoginMMCenterAsk falls back to the
                // device-id login.
                if (!Common.res.isBattleTest)
                {
                    DoHttpLoginMMCenterAsk(loginType.mmProof, string.Empty, string.Empty, string.Empty);
                }
                break;
            case "account/loginByDevId":
            case "account/loginByPhone":
            case "account/loginByVerifyCode":
            case "account/loginByProof":
                this.onGetMMAccIdBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/registerByPhone":
            case "account/registerByDevId":
                this.onCreateRoleBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/updateShowSex":
                this.onChangeSexBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/updateShowArea":
                this.onChangeIpStateBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/getRandNickname":
                this.onGetNicknameBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/getPlayerInfo":
                this.onHttpGetPlayerInfoBack(note.Body as HttpReceiveMsgVO);
                break;

            case "headRing/getHeadRingListByUserId":
                this.onGetHeadKuangListBack(note.Body as HttpReceiveMsgVO);
                break;
            case "headRing/changeHeadRing":
                this.onHttpChangeHeadKuangBack(note.Body as HttpReceiveMsgVO);
                break;
            case "headIcon/getHeadIconListByUserId":
                this.onGetHeadIconListBack(note.Body as HttpReceiveMsgVO);
                break;
            case "photoWall/getPhotoWallByUserIdPassed":
                this.onGetHeadCosListBack(note.Body as HttpReceiveMsgVO);
                break;
            case "headIcon/changeHeadIcon":
                this.onHttpChangeHeadIconBack(note.Body as HttpReceiveMsgVO);
                break;

            case "account/getPlayerInfoWithSocial":
                this.onHttpGetPlayerInfoWithSocialBack(note.Body as HttpReceiveMsgVO);
                break;
            case "social/giveFlowerList":
                this.onHttpGetReciveFlowerListBack(note.Body as HttpReceiveMsgVO);
                break;
            case "social/getOfferCharmRank":
                this.onHttpGetMeiliRankForOnePersonListBack(note.Body as HttpReceiveMsgVO);
                break;
            case "social/thumbUp":
                this.onHttpDianZanBack(note.Body as HttpReceiveMsgVO);
                break;
            case "phoneVerifyCode/sendVerifyCode":
                this.onHttpSendVerifyCodeBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/checkTelephoneOk":
                this.onHttpCheckPhoneStateOkBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/bindTelephone":
                this.onHttpBindPhoneBack(note.Body as HttpReceiveMsgVO);
                break;
            case "account/setPassword":
                this.onHttpSetPwdBack(note.Body as HttpReceiveMsgVO);
                break;
            case "photoWall/getRandPhotoName":
                this.onGetTSTCode(note.Body as HttpReceiveMsgVO);
                break;
            case "photoWall/uploadPhotoWall":
                this.onUploadSuccess(note.Body as HttpReceiveMsgVO);
                break;
            case "photoWall/deletePhotoWall":
                this.onDeleteDiyPicIdBack(note.Body as HttpReceiveMsgVO);
                break;
            case "remote_notice_LoginBack":
                this.onLoginBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_GetMyAllRoleInfoBack":
                this.onRoleInfoBack(note.Body as RemoteMessageVO);
                break;
            case "gm_need_get_ip":
                getIP();
                break;
            // IP and location lookups both end in DoSetAddrAsk, which posts Common.city to the
            // HTTP server.
            case "gm_get_ip_succ":
                this.ongetIpSucc();
                break;
            case "gm_get_lbs_succ":
                this.onGetLbsSucc();
                break;
            case "remote_notice_GetRoleDataBack":
                this.onGetRoleInfoByIdSucc(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_GetRoleHonorBack":
                this.onGetRoleHonorBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_ChangeNameBack":
                this.onChangeNickNameBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_ChangeNamePriceBack":
                this.onChangeNamePriceBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_SendFlowerBack":
                this.onSendFlowerBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_AddBlackListBack":
                this.onAddBlackListBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_RemoveBlackListBack":
                this.onRemoveBlackListBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_GetShareDataBack":
                this.onGetShareDataBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_GetFansChatStateBack":
                this.onGetFansChatStateBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_SetFansChatBack":
                this.onSetFansChatBack(note.Body as RemoteMessageVO);
                break;
            // The disconnect and connect-success notices drive the maxConnect counter kept by
            // onContention and onConentSucc.
            case "game_no_conention":
                onContention();
                break;
            case "game_conent_succ":
                onConentSucc();
                break;
            case "m_httpclient_sid_err":
                onSidErr();
                break;
        }
    }

    /// <summary>
    /// Shown when the HTTP client reports a session id error. Confirming runs a fresh proof login
    /// with the default window switch.
    /// </summary>
    void onSidErr()
    {
        Confirm.ShowConfirm(callRelogin, Lang.Get("mm_login_onsid_err"));
    }
    void callRelogin()
    {
        DoHttpLoginMMCenterAsk(loginType.mmProof, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Number of automatic reconnects since the last successful connection; onConentSucc resets it
    /// to 0.
    /// </summary>
    int maxConnect = 0;
    /// <summary>
    /// Only a success code raises the view notice; a failed reply is dropped without any notice.
    /// </summary>
    void onSetFansChatBack(RemoteMessageVO data)
    {
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_set_fans_chat_state_succ");
        }
    }
    /// <summary>
    /// isrefuse goes to the server unchanged. This model keeps no copy, so the state is read back
    /// with DoGetFansChatStateAsk.
    /// </summary>
    public void DoSetFansChatAsk(int isrefuse)
    {
        Common.gServer.SendMsg(new C2GSSetFansChatAsk(isrefuse));
    }

    /// <summary>
    /// On success the reply's isRefuse value is forwarded as the notice body.
    /// </summary>
    void onGetFansChatStateBack(RemoteMessageVO data)
    {
        GS2CGetFansChatStateBack msg = data.MsgData as GS2CGetFansChatStateBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_get_fans_chat_state_succ", msg.isRefuse);
        }
    }
    public void DoGetFansChatStateAsk()
    {
        Common.gServer.SendMsg(new C2GSGetFansChatStateAsk());        
    }

    void onConentSucc()
    {
        maxConnect = 0;
        
    }
    /// <summary>
    /// Ignored while the battle window is open, and such drops are not counted. Otherwise the first
    /// two drops reconnect at once: with maxConnect at 0 it reconnects and becomes 1, then
    /// reconnects again and becomes 2. The third drop finds 2 and shows a confirm dialog. The
    /// counter stays at 2, so every later drop asks again until a connection success resets it.
    /// </summary>
    void onContention()//断线
    {
        if (Common.is_in_battle_win)
        {
            return;
        }
        if (maxConnect >= 2)
        {
            if (!Common.is_in_battle_win)
            {
                Confirm.ShowConfirm(onReConnect, Lang.Get("txt_loss_connect"), Lang.Get("txt_reconnect"));
            }
        }
        else
        {
            onReConnect();
            maxConnect++;
        }
    }
    /// <summary>
    /// Relinks the game server and reruns the proof login with changwin false, so the later login
    /// reply does not switch windows.
    /// </summary>
    void onReConnect()
    {
        Common.gServer.DoLinkServer();
        DoHttpLoginMMCenterAsk(loginType.mmProof, string.Empty, string.Empty, string.Empty, false);
    }
    /// <summary>
    /// Called after each successful game-server login; the result arrives as gm_get_lbs_succ.
    /// </summary>
    void onNeedGetLbs()
    {
        Common.lbsInfo.getLbs();
    }
    void ongetIpSucc()
    {
        DoSetAddrAsk();
    }
    void onGetLbsSucc()
    {
        DoSetAddrAsk();
    }
    void getIP()
    {
        Common.ipInfo.getIP();
    }

    /// <summary>
    /// Passes a long URL to Common.turlInfo; used for the share link in onGetShareDataBack.
    /// </summary>
    void getTurl(string longurl)
    {
        Common.turlInfo.getURL(longurl);
    }

    /// <summary>
    /// Shortens Common.city in place before sending. A name of 6 or more characters keeps its first
    /// 5 and gets "..." appended; for example, "Shanghai" (8) becomes "Shang...". A 5-character
    /// name is sent unchanged. The shortened value is stored back and is 8 characters long, so a
    /// later call produces the same string again.
    /// </summary>
    public void DoSetAddrAsk()
    {
        if (Common.city.Length >= 6)
        {
            Common.city = Common.city.Substring(0, 5) + "...";
        }
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["city"] = Common.city;
        msg.msgurl = "account/setCity";
        Common.mm_http_clinet.SendMsg(msg);
    }

    /// <summary>
    /// On success: marks the session logged in, clears the cached own profile if the game server
    /// reports a different mmId than the HTTP login stored, and starts the location lookup. Only
    /// while needChangeWin is still set, it also switches to the main window and clears the flag. A
    /// failed game-server login reopens the login popup.
    /// </summary>
    void onLoginBack(RemoteMessageVO data)
    {
        GS2CLoginBack msg = data.MsgData as GS2CLoginBack;
        if (data.ErrorCode == 0)
        {
            Common.isLoginSucc = true;

            if (Common.mm_login_mm_id != msg.mmId)
            {
                clearInfo();
			}
            onNeedGetLbs();
            Common.facade.SendNotification("mv_login_gs_succ");
            if (needChangeWin)
            {
                needChangeWin = false;
                string uiMainPath = "UI/Main/MainUIWin";
                Common.ui.SwitchWin(uiMainPath, null, true);
            }

        }
        else
        {
            Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin"); 
        }
      }

    /// <summary>
    /// Sends the role id from the HTTP login reply together with the current Common.sid, so it only
    /// makes sense after onGetMMAccIdBack has filled mSelfRoleVO. isfirst is passed to the
    /// game-server client unchanged.
    /// </summary>
    public void DoLoginGSAsk(bool isfirst=false)
    {
        Common.gServer.SendMsg(new C2GSLoginAsk(mSelfRoleVO.mm_info.mm_role_Id, Common.sid),isfirst);
    }
    /// <summary>
    /// Drops the own role and the remembered head picture ids; mRoleInfoVO and the cached lists are
    /// left as they are.
    /// </summary>
    void clearInfo()
    {
      mSelfRoleVO = new RoleVO();  
      lastHeadPicId = -2;
      lastdiyPicId = string.Empty;
    }

    void onSendFlowerBack(RemoteMessageVO data)
    {
        GS2CSendFlowerBack msg = data.MsgData as GS2CSendFlowerBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_send_flower_succ");
        }
    }
    public void DoSendFlowerAsk(long roleid, int num)
    {
        Common.gServer.SendMsg(new C2GSSendFlowerAsk(num, roleid));
    }

    /// <summary>
    /// Merges the reply's myRole part into the own role through RoleVO.Parse.
    /// </summary>
    void onRoleInfoBack(RemoteMessageVO data)
    {
        GS2CGetMyAllRoleInfoBack msg = data.MsgData as GS2CGetMyAllRoleInfoBack;
        if (data.ErrorCode == 0)
        {
            mSelfRoleVO = RoleVO.Parse(mSelfRoleVO, msg.myRole);
          
            Common.facade.SendNotification("mv_role_info_succ");
        }
    }
    public void DoRoleInfoAsk()
    {
        Common.gServer.SendMsg(new C2GSGetMyAllRoleInfoAsk());
    }

    public void DoGetRoleInfoByIdAsk(long mmId)
    {
        Common.gServer.SendMsg(new C2GSGetRoleDataAsk(mmId));
    }

    /// <summary>
    /// After storing the game-server data for the viewed role, it immediately requests the HTTP
    /// social profile for the same mmId. That answer arrives later under
    /// account/getPlayerInfoWithSocial, so listeners of mv_get_role_by_id_succ see the role data
    /// before the social counts and photos.
    /// </summary>
    void onGetRoleInfoByIdSucc(RemoteMessageVO data)
    {
        GS2CGetRoleDataBack msg = data.MsgData as GS2CGetRoleDataBack;
        if (data.ErrorCode == 0)
        {
            mRoleInfoVO = RoleInfoVO.Parse(mRoleInfoVO, msg);

            DoGetPlayerInfoWithSocialAsk(mRoleInfoVO.mmId);
            Common.facade.SendNotification("mv_get_role_by_id_succ");
        }
    }

    public void DoGetRoleBattleInfoAsk(long roleId)
    {
        Common.gServer.SendMsg(new C2GSGetRoleHonorAsk(roleId));
    }
    /// <summary>
    /// Honor data is merged into the same mRoleInfoVO as the role data. The notice carries no body,
    /// so views read roleInfoVOSelect.
    /// </summary>
    void onGetRoleHonorBack(RemoteMessageVO data)
    {
        GS2CGetRoleHonorBack msg = data.MsgData as GS2CGetRoleHonorBack;
        if (data.ErrorCode == 0)
        {
            mRoleInfoVO = RoleInfoVO.Parse(mRoleInfoVO, msg);
            Common.facade.SendNotification("mv_get_role_battle_info_by_id_succ");
        }
    }
    
    /// <summary>
    /// Add and remove share one notice name; the body is 1 after an add and 0 after a remove.
    /// </summary>
    void onAddBlackListBack(RemoteMessageVO data)
    {
        GS2CAddBlackListBack msg = data.MsgData as GS2CAddBlackListBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_black_list_option_succ", 1);
        }
    }

    public void DoAddBlackListAsk(long roleId)
    {
        Common.gServer.SendMsg(new C2GSAddBlackListAsk(roleId));
    }
    public void DoRemoveBlackListAsk(long roleId)
    {
        Common.gServer.SendMsg(new C2GSRemoveBlackListAsk(roleId));
    }
    void onRemoveBlackListBack(RemoteMessageVO data)
    {
        GS2CRemoveBlackListBack msg = data.MsgData as GS2CRemoveBlackListBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_black_list_option_succ", 0);
        }
    }

    /// <summary>
    /// Picks one of four HTTP login requests. It uses the stored proof when type is mmProof and a
    /// proof exists. Otherwise, if a phone number is given, it uses password login when pwd is
    /// non-empty and verify-code login when pwd is empty. Failing both, it uses device-id login. An
    /// mmProof call with no stored proof and no phone number therefore becomes a device login, and
    /// type is ignored in the phone and device branches. is_wait_for_mm_http_back stays set until
    /// onGetMMAccIdBack clears it.
    /// </summary>
    public void DoHttpLoginMMCenterAsk(loginType type,string smgcode, string phonenum,string pwd,bool changwin = true)
    {
        Common.is_wait_for_mm_http_back = true;
        this.needChangeWin = changwin;
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["appId"] = Common.mmAppId;

        if (type == loginType.mmProof && Common.last_login_proof != string.Empty)
        {
            lastLoginType = type;
            msg.json["proof"] = Common.last_login_proof;
            msg.msgurl = "account/loginByProof";
            Common.mm_http_clinet.SendMsg(msg,true);

        }
        else if (phonenum != string.Empty)
        {
            msg.json["username"] = phonenum;
            if (pwd != string.Empty)
            {
                // pwd arrives URL-escaped and is unescaped once here, so "a%40b" is sent as "a@b".
                // Callers that store a password for a later login keep the escaped form, so this
                // single unescape still yields the same text.
                msg.json["password"] = WWW.UnEscapeURL(pwd);
                lastLoginType = loginType.mmAcc;
                msg.msgurl = "account/loginByPhone";
                Common.mm_http_clinet.SendMsg(msg,true);
            }
            else
            {
                msg.json["verifyCode"] = smgcode;
                lastLoginType = loginType.mmAcc;
                msg.msgurl = "account/loginByVerifyCode";
                Common.mm_http_clinet.SendMsg(msg,true);
            }
         }
        else
        {
            msg.json["devId"] = Common.devId;
            lastLoginType = loginType.mmDev;
            msg.msgurl = "account/loginByDevId";
            Common.mm_http_clinet.SendMsg(msg,true);
        }
    }
    public loginType lastLoginType;
  
    /// <summary>
    /// Handles every login reply path. On success it merges the player data into the own role and
    /// stores the proof and phone number both in memory and in PlayerPrefs. It also records the
    /// mmId that onLoginBack later compares against, then starts the game-server login.
    /// </summary>
    void onGetMMAccIdBack(HttpReceiveMsgVO data)
    {
        Common.is_wait_for_mm_http_back = false;
        if (data.errcode == 0)
        {
             JsonData msg = LitJson.JsonMapper.ToObject(data.msg_data);
             mSelfRoleVO = RoleVO.Parse(mSelfRoleVO, msg);
             Common.last_login_proof = msg["loginProof"].ToString();
             Common.last_login_phone_number = mSelfRoleVO.mm_info.mm_acc_id;
             PlayerPrefs.SetString("last_login_phone_number", Common.last_login_phone_number);
             // An empty proof is not written, so the previously saved proof stays in PlayerPrefs
             // even though the in-memory copy is now empty.
             if (Common.last_login_proof != string.Empty)
             {                
                 PlayerPrefs.SetString("last_login_proof", Common.last_login_proof);
             }
             Common.mm_login_mm_id = mSelfRoleVO.mm_info.mm_role_Id;            
             DoLoginGSAsk(true);  
        }
        else if (data.errcode == 120)
        {
            // For this error code, an account login (password or verify code) shows the error tip
            // and the register popup, while proof and device logins go back to the login window.
            // Both cases then announce that a role must be created.
            if (lastLoginType == loginType.mmAcc)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip",StaticDataModel.getHttpErrorCodeVO(data.errcode));
                Common.ui.OpenPopUpWindow("UI/MM/MMRegisterPop");
            }
            else
            {
                Common.ui.SwitchWin("UI/Main/LoginWin",null,true,false);
            }
            Common.facade.SendNotification("m_http_login_no_role_need_create");  
        }
        else
        {
            // For these two codes, a player with no remembered phone number is retried with the
            // device-id login. One with a number sees the error tip and the login popup. Any other
            // error code opens the login popup with no tip.
            if ((data.errcode == 121 || data.errcode == 122))
            {
                if (Common.last_login_phone_number == string.Empty)
                {
                    DoHttpLoginMMCenterAsk(loginType.mmDev, string.Empty, string.Empty, string.Empty);
                }
                else
                {
                    Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getHttpErrorCodeVO(data.errcode));
                    Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin");
                }
            }
            else
            {
                Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin");
            }
           
        }
    }
    public void DoHttpCheckPhoneStateOKAsk(string phonenum)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["username"] = phonenum;
        msg.msgurl = "account/checkTelephoneOk";
        Common.mm_http_clinet.SendMsg(msg);
    }
    /// <summary>
    /// Raises a success notice only; the reply data is not read.
    /// </summary>
    void onHttpCheckPhoneStateOkBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.facade.SendNotification("m_http_check_phone_state_ok_succ");
        }
    }

    public void DoHttpSendVerifyCodeAsk(string phonenum)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["username"] = phonenum;
        msg.msgurl = "phoneVerifyCode/sendVerifyCode";
        Common.mm_http_clinet.SendMsg(msg);
    }
    void onHttpSendVerifyCodeBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.facade.SendNotification("m_http_send_verify_code_succ");
        }

    }

    /// <summary>
    /// Remembers the phone number so the success reply can make it the logged-in account name.
    /// </summary>
    public void DoHttpBindPhoneAsk(string phonenum, string pwd, string msg)
    {
        HttpSendMsgVO jmsg = new HttpSendMsgVO();
        jmsg.json["username"] = phonenum;
        jmsg.json["verifyCode"] = msg;
        jmsg.json["password"] = WWW.UnEscapeURL(pwd);
        last_bind_phone = phonenum;
        jmsg.msgurl = "account/bindTelephone";
        Common.mm_http_clinet.SendMsg(jmsg);
    }

    void onHttpBindPhoneBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.mm_login_acc = last_bind_phone;
            last_bind_phone = string.Empty;
            Common.facade.SendNotification("m_http_check_bind_phone_succ");
        }
    }

    public void DoHttpSetPwdAsk(string phonenum, string pwd, string msg)
    {
        HttpSendMsgVO jmsg = new HttpSendMsgVO();
        jmsg.json["username"] = phonenum;
        jmsg.json["verifyCode"] = msg;
        jmsg.json["password"] = WWW.UnEscapeURL(pwd);
        last_setpwd_phone_num = phonenum;
        last_setpwd_pwd = pwd;
        jmsg.msgurl = "account/setPassword";
        Common.mm_http_clinet.SendMsg(jmsg);
    }
    /// <summary>
    /// On success it sends the notice first, then reads userId from the reply. If that id is the
    /// own account, it logs in again by phone with the new password without switching windows. The
    /// remembered number and password are cleared only on success; after a failure they stay until
    /// the next set-password request overwrites them.
    /// </summary>
    void onHttpSetPwdBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.facade.SendNotification("m_http_set_pwd_succ");
            JsonData msg = LitJson.JsonMapper.ToObject(data.msg_data);
            long mmroleid = long.Parse(msg["userId"].ToString());
            if (mSelfRoleVO.mmId == mmroleid)
            {
                DoHttpLoginMMCenterAsk(loginType.mmAcc, string.Empty,last_setpwd_phone_num, last_setpwd_pwd,false); 
            }
            last_setpwd_phone_num = string.Empty;
            last_setpwd_pwd = string.Empty;
        }
    }

    /// <summary>
    /// Forwards the server's random nickname string as the notice body.
    /// </summary>
    void onGetNicknameBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
              JsonData msg = LitJson.JsonMapper.ToObject(data.msg_data);
              string getnick = msg["nickname"].ToString();
              Common.facade.SendNotification("mv_get_nickname_succ",getnick);
        }
    }

    public void DoGetNicknameAsk()
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.msgurl = "account/getRandNickname";
        Common.mm_http_clinet.SendMsg(msg);
    }

    /// <summary>
    /// Credentials from the last phone registration, kept so a successful reply can log straight
    /// into the new account.
    /// </summary>
    string last_phonenum = string.Empty;
    string last_pwd = string.Empty;
    string last_msg = string.Empty;
    /// <summary>
    /// On success it logs in with the remembered phone credentials, or by device id when the
    /// registration used the device, then clears the credentials and announces the new role. For
    /// code 140 it falls back to a device login and clears the credentials. For 139 it opens the
    /// login popup and keeps them. Any other code does nothing.
    /// </summary>
    void onCreateRoleBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            if (last_phonenum != string.Empty)
            {
                DoHttpLoginMMCenterAsk(loginType.mmAcc, last_msg, last_phonenum, last_pwd);
            }
            else
            {
                DoHttpLoginMMCenterAsk(loginType.mmDev, string.Empty, string.Empty, string.Empty);
            }
            last_phonenum = string.Empty;
            last_pwd=string.Empty;
            last_msg = string.Empty;
            Common.facade.SendNotification("m_httpclient_create_role_succ");
        }
        else if (data.errcode == 140)
        {
            DoHttpLoginMMCenterAsk(loginType.mmDev, string.Empty, string.Empty, string.Empty);
            last_phonenum = string.Empty;
            last_pwd = string.Empty;
            last_msg = string.Empty;
        }
        else if (data.errcode == 139)
        {
            Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin");
        }

    }
    /// <summary>
    /// An empty phone number selects device registration and clears the remembered credentials.
    /// Otherwise the phone number, the caller-escaped password (unescaped once for the request) and
    /// the verify code are sent and kept for onCreateRoleBack.
    /// </summary>
    public void DoHttpCreateRoleAsk(string nick, string phonenum, string pwd, string msg)
    {
        HttpSendMsgVO jmsg = new HttpSendMsgVO();
        if (phonenum == string.Empty)
        {
            jmsg.json["nickname"] = nick;
            jmsg.json["devId"] = Common.devId;
            last_phonenum = string.Empty;
            last_pwd = string.Empty;
            last_msg = string.Empty;
            jmsg.msgurl = "account/registerByDevId";
        }
        else
        {
            jmsg.json["username"] = phonenum;
            jmsg.json["password"] = WWW.UnEscapeURL(pwd);
            jmsg.json["nickname"] = nick;
            jmsg.json["verifyCode"] = msg;
            jmsg.json["devId"] = Common.devId;
            last_phonenum = phonenum;
            last_pwd = pwd;
            last_msg = msg;
            jmsg.msgurl = "account/registerByPhone";
        }
       
        Common.mm_http_clinet.SendMsg(jmsg);
    }

    /// <summary>
    /// The requested sex is echoed in the success notice and then reset to 0; this model does not
    /// write it into the own role.
    /// </summary>
    int last_sex = 0;
    void onChangeSexBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.facade.SendNotification("m_http_sex_change_succ",last_sex);
            last_sex = 0;
        }
    }

    public void DoChangeSexAsk(int sex)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["sex"] = sex;
        last_sex = sex;
        msg.msgurl = "account/updateShowSex";
        Common.mm_http_clinet.SendMsg(msg);
    }

      /// <summary>
      /// Unlike the sex change, a successful show-area change is written into mSelfRoleVO.mm_info.
      /// </summary>
      int last_ipstate = 0;
    void onChangeIpStateBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            mSelfRoleVO.mm_info.mm_show_area = last_ipstate;
            last_ipstate = 0;
            Common.facade.SendNotification("m_http_ip_change_succ");
        }
    }

    public void DoChangeIpStateAsk(int ipstate)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["showArea"] = ipstate;
        last_ipstate = ipstate;
        msg.msgurl = "account/updateShowArea";
        Common.mm_http_clinet.SendMsg(msg);
    }

    /// <summary>
    /// On success the reply's price value becomes the notice body.
    /// </summary>
    void onChangeNamePriceBack(RemoteMessageVO data)
    {
        GS2CChangeNamePriceBack msg = data.MsgData as GS2CChangeNamePriceBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_change_nick_price_succ", msg.changNamePrice);
        }
    }
    public void DoChangeNamePriceAsk()
    {
        Common.gServer.SendMsg(new C2GSChangeNamePriceAsk());
    }

    /// <summary>
    /// Nickname from the last rename request, echoed in the success notice; it is not written into
    /// the own role here.
    /// </summary>
    string last_change_nick = string.Empty;
    void onChangeNickNameBack(RemoteMessageVO data)
    {
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_change_nick_succ", last_change_nick);
            last_change_nick = string.Empty;
        }
    }
    public void DoChangeNickAsk(string nick)
    {
        last_change_nick = nick;
        Common.gServer.SendMsg(new C2GSChangeNameAsk(nick));
    }

    /// <summary>
    /// Copies the share totals and daily values into a Hashtable for the view. invitation is stored
    /// as a string, while the other four keys keep the reply's own types. The share URL goes to
    /// getTurl before the notice is sent.
    /// </summary>
    void onGetShareDataBack(RemoteMessageVO data)
    {
         GS2CGetShareDataBack msg = data.MsgData as  GS2CGetShareDataBack;
         if (data.ErrorCode == 0)
         {
             Hashtable sharemsg = new Hashtable();
             sharemsg["invitation"]=msg.shareRmb.ToString();  //累计获得
             sharemsg["sumShare"] = msg.clickAllRmb;   //累计分享领取奖励
             sharemsg["sumShareMax"] = msg.clickAllRmbLimit; //累计分享领取奖励领取上限
             sharemsg["dailyShare"] = msg.clickRmb; //今日分享领取奖励
             sharemsg["dailyShareMax"] = msg.clickRmbLimit;//今日分享领取奖励上限
             getTurl(msg.url);          
             Common.facade.SendNotification("mv_get_share_data_succ", sharemsg);
         }
    }
    public void DoGetShareDataAsk()
    {
        Common.gServer.SendMsg(new C2GSGetShareDataAsk());
    }

    /// <summary>
    /// The reply is a JSON array of player records. Each record that parses is applied to the own
    /// role, the viewed role, or both, when its id matches. The notice body says whether any record
    /// matched, and the notice is sent even when none did.
    /// </summary>
    void onHttpGetPlayerInfoBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            bool isSendMsg = false;
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            for (int i = 0; i < msg.Count; i ++)
            {
                JsonData mminfo = msg[i];
                MMInfoVO mmvo = MMInfoVO.Parse(mminfo);
                if (mmvo != null)
                {
                    if (mmvo.mm_role_Id == mSelfRoleVO.mmId)
                    {
                        mSelfRoleVO.mm_info = mmvo;
                        isSendMsg = true;
                    }
                    if (mmvo.mm_role_Id == mRoleInfoVO.mmId)
                    {
                        mRoleInfoVO.mminfo = mmvo;
                        isSendMsg = true;
                    }
                }
            }
            Common.facade.SendNotification("m_httpclient_get_palyer_info_succ", isSendMsg);
        }
    }

    /// <summary>
    /// File id of the photo whose deletion is pending. DoDeleteDiyPicIdAsk sets it, and any reply
    /// clears it.
    /// </summary>
    string diyFileId = string.Empty;
    /// <summary>
    /// On success, removes the first photo with the pending file id from the viewed role's list. On
    /// failure the list is left untouched, and both outcomes clear the pending id.
    /// </summary>
    void onDeleteDiyPicIdBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {          
            for (int i = 0; i < roleInfoVOSelect.selectRolePhotoList.Count; i++)
            {
                if (roleInfoVOSelect.selectRolePhotoList[i].diyPhotoId == diyFileId)
                {
                    roleInfoVOSelect.selectRolePhotoList.RemoveAt(i);
                    break;
                }
            }
            Common.facade.SendNotification("mv_delete_diy_picid_succ");
        }
        else
        {
            Common.facade.SendNotification("mv_delete_diy_picid_fail");
        }
        diyFileId = string.Empty;

    }
    /// <summary>
    /// Linear search of the viewed role's photo list. Returns the photoId of the first photo whose
    /// diyPhotoId matches, or -1 when none does, including when the list is empty.
    /// </summary>
    long getPhotoByFileId(string fileId)
    {
        long photoId = -1;
        for (int i = 0; i < roleInfoVOSelect.selectRolePhotoList.Count; i++)
        {
            PhotoVO photo = roleInfoVOSelect.selectRolePhotoList[i];
            if (photo.diyPhotoId == fileId)
            {
                photoId = photo.photoId;
                return photoId;
            }
        }
        return photoId;
    }
    /// <summary>
    /// A file id not found among the viewed role's photos sends nothing and leaves no deletion
    /// pending, so no reply notice follows.
    /// </summary>
    public void DoDeleteDiyPicIdAsk(string fileId)
    {
       
       long photoId = getPhotoByFileId(fileId);
       if (photoId == -1)
       {
           diyFileId = string.Empty;
           return;
       }
        diyFileId = fileId;
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.msgurl = "photoWall/deletePhotoWall";
        msg.json["photoId"] = photoId;
        Common.mm_http_clinet.SendMsg(msg);
    }

    void onUploadSuccess(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            Common.facade.SendNotification("mv_upload_success_succ");
        }

    }
    /// <summary>
    /// Photo slot handed out by the server in onGetTSTCode and held until one matching upload
    /// confirmation is sent.
    /// </summary>
    PhotoVO pre_load_photo = null;
    /// <summary>
    /// Sends the upload confirmation only when a slot is pending and fileId equals its escaped file
    /// name. It then clears the slot, so a second call for the same file returns early.
    /// </summary>
    public void DoUploadInfoSuccAsk(string fileId)
    {
        if (pre_load_photo == null)
        {
            return;
        }
        NGUIDebug.Log(fileId+"++++++++++++"+pre_load_photo.diyPhotoId);
        if (fileId != pre_load_photo.diyPhotoId)
        {
            return;
        }
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.msgurl = "photoWall/uploadPhotoWall";
        msg.json["imagePath"] = pre_load_photo.diyPhotoId;
        msg.json["photoId"] = pre_load_photo.photoId;
        Common.mm_http_clinet.SendMsg(msg);
        pre_load_photo = null;
    }

    /// <summary>
    /// Stores the server's file name after URL-escaping it, together with its photoId, and sends
    /// that escaped name as the notice body. The uploader must pass this same escaped string back
    /// to DoUploadInfoSuccAsk.
    /// </summary>
    void onGetTSTCode(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            string fileName = msg["fileName"].ToString();
            fileName = WWW.EscapeURL(fileName);
            pre_load_photo = new PhotoVO();
            pre_load_photo.photoId = long.Parse(msg["photoId"].ToString());
            pre_load_photo.diyPhotoId = fileName;
            Common.facade.SendNotification("mv_get_tst_code_succ",fileName);
        }
    }
    /// <summary>
    /// Clears any earlier slot first, so only the latest name request can be confirmed.
    /// </summary>
    public void DoGetTSTCodeAsk()
    {
        pre_load_photo = null;
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.msgurl = "photoWall/getRandPhotoName";
        Common.mm_http_clinet.SendMsg(msg);
    }

    /// <summary>
    /// Profile data is applied only when the reply's player id matches the viewed role, but the
    /// social counts and the photo list are written to mRoleInfoVO unconditionally. The social
    /// block is re-read from its own JSON text. The photo list is cleared and rebuilt from
    /// base.photoWallList in reply order.
    /// </summary>
    void onHttpGetPlayerInfoWithSocialBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            MMInfoVO mmvo = MMInfoVO.Parse(msg);
            if (mmvo.mm_role_Id == mRoleInfoVO.mmId)
            {
                mRoleInfoVO.mminfo = mmvo;
                // is_follow counts as true only for the value 1.
                mRoleInfoVO.is_follow = mmvo.is_follow == 1? true:false;              
            }
            string socialStr = msg["social"].ToJson();
            JsonData socialmsg = LitJson.JsonMapper.ToObject(socialStr);
            mRoleInfoVO.followNum = int.Parse(socialmsg["followCount"].ToString());
            mRoleInfoVO.fanNum = int.Parse(socialmsg["beFollowCount"].ToString());
            mRoleInfoVO.zanstate = int.Parse(socialmsg["hasThumbUpToday"].ToString());
            mRoleInfoVO.mei_li = int.Parse(socialmsg["charm"].ToString());
            JsonData photoArr = msg["base"]["photoWallList"];
            mRoleInfoVO.selectRolePhotoList.Clear();
            for (int i = 0; i < photoArr.Count; i++)
            {
                PhotoVO phoneo = PhotoVO.Parse(photoArr[i]);
                mRoleInfoVO.selectRolePhotoList.Add(phoneo);
            }
            
            Common.facade.SendNotification("m_httpclient_get_palyer_info_by_mmid_succ");
        }
    }
    public void DoGetPlayerInfoWithSocialAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["playerId"] = mmId;
        msg.msgurl = "account/getPlayerInfoWithSocial";
        Common.mm_http_clinet.SendMsg(msg);
    }

    public void DoGetHeadKuangListAsk()
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();       
        msg.msgurl = "headRing/getHeadRingListByUserId";
        Common.mm_http_clinet.SendMsg(msg);
    }
    /// <summary>
    /// Head rings owned by the player, keyed by picId and rebuilt from scratch on each successful
    /// list reply.
    /// </summary>
    private Dictionary<string, KuangVO> mKuangGetDic = new Dictionary<string, KuangVO>();
    public Dictionary<string, KuangVO> kuangGetDic
    {
        get
        {
            return mKuangGetDic;
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated picId, so a reply that lists the same id twice stops the
    /// rebuild partway, with the earlier entries already added.
    /// </summary>
    void onGetHeadKuangListBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            mKuangGetDic.Clear();
            for (int i = 0; i < msg.Count; i++)
            {
                JsonData kuangStr = msg[i];
                KuangVO kuangvo = KuangVO.Parse(kuangStr);
                mKuangGetDic.Add(kuangvo.picId, kuangvo);
            }
            Common.facade.SendNotification("m_http_get_head_kuang_list_by_mmid_succ");
        }
    }
    string last_ring_Id = string.Empty;
    public void DoHttpSetChangeHeadKuangAsk(string ringId)
    {
        HttpSendMsgVO jmsg = new HttpSendMsgVO();
        jmsg.json["headRingId"] = ringId;
        last_ring_Id = ringId;
        jmsg.msgurl = "headRing/changeHeadRing";
        Common.mm_http_clinet.SendMsg(jmsg);
    }

    /// <summary>
    /// The ring id is applied only on a success code, but the notice is sent for every reply, so
    /// views reading mm_kuangId after a failure see the old ring.
    /// </summary>
    void onHttpChangeHeadKuangBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            mSelfRoleVO.mm_info.mm_kuangId = last_ring_Id;
            last_ring_Id = string.Empty;
        }
        Common.facade.SendNotification("m_http_set_change_head_kuang_succ");
    }

    public void DoGetHeadIconListAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["playerId"]=mmId;
        msg.msgurl = "headIcon/getHeadIconListByUserId";
        Common.mm_http_clinet.SendMsg(msg);
    }
  
    private List<HeadVO> mHeadSysList = new List<HeadVO>();
    public List<HeadVO> headSysList
    {
        get
        {
            return mHeadSysList;
        }
    }
  
    /// <summary>
    /// System icons are parsed with type 0 into mHeadSysList. The photo-wall reply below uses type
    /// 1 and mHeadCosList but raises the same notice name, so a listener cannot tell from the
    /// notice alone which list changed.
    /// </summary>
    void onGetHeadIconListBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            mHeadSysList.Clear();
            for (int i = 0; i < msg.Count; i++)
            {
                string headStr = msg[i].ToString();
                HeadVO headvo = HeadVO.Parse(headStr, 0);
                mHeadSysList.Add(headvo);
            }
            Common.facade.SendNotification("m_http_get_head_icon_list_by_mmId_succ");
        }
    }

    private List<HeadVO> mHeadCosList = new List<HeadVO>();
    public List<HeadVO> headCosList
    {
        get
        {
            return mHeadCosList;
        }
    }
    /// <summary>
    /// Rebuilds the custom list from the photo-wall reply, parsing each entry with type 1.
    /// </summary>
    void onGetHeadCosListBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            mHeadCosList.Clear();
            for (int i = 0; i < msg.Count; i++)
            {
                string headStr = msg[i].ToString();
                HeadVO headvo = HeadVO.Parse(headStr, 1);
                mHeadCosList.Add(headvo);
            }
            Common.facade.SendNotification("m_http_get_head_icon_list_by_mmId_succ");
        }
    }

    public void DoGetHeadCosListAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["playerId"] = mmId;
        msg.msgurl = "photoWall/getPhotoWallByUserIdPassed";
        Common.mm_http_clinet.SendMsg(msg);
    }

    string last_head_Id = string.Empty;
    bool last_is_cos = false;
    /// <summary>
    /// iscos is sent as isCustom 1 or 0 and remembered, so the reply knows which head id field to
    /// update.
    /// </summary>
    public void DoHttpSetChangeHeadIconAsk(string headid,bool iscos)
    {
        HttpSendMsgVO jmsg = new HttpSendMsgVO();
        jmsg.json["headIconId"] = headid;
        jmsg.json["isCustom"] = iscos? 1:0;
        last_head_Id = headid;
        last_is_cos = iscos;
        jmsg.msgurl = "headIcon/changeHeadIcon";
        Common.mm_http_clinet.SendMsg(jmsg);
    }

    /// <summary>
    /// On success the id goes into mm_diyHeadId for a custom head and into mm_headId otherwise. The
    /// notice is sent for every reply.
    /// </summary>
    void onHttpChangeHeadIconBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            if (last_is_cos)
            {
                mSelfRoleVO.mm_info.mm_diyHeadId = last_head_Id;
            }
            else
            {
                mSelfRoleVO.mm_info.mm_headId = last_head_Id;
            }
            last_head_Id = string.Empty;
            last_is_cos = false;
        }
        Common.facade.SendNotification("m_http_set_change_head_icon_succ");
    }

    public void DoHttpDianZanAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["otherId"] = mmId;
        msg.msgurl = "social/thumbUp";
        Common.mm_http_clinet.SendMsg(msg);
    }

    /// <summary>
    /// Marks the viewed role as thumbed up today in the local data, without waiting for a profile
    /// refresh.
    /// </summary>
    void onHttpDianZanBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            mRoleInfoVO.zanstate = 1;
            Common.facade.SendNotification("m_http_set_dianzan_succ");
        }
    }

    

    public void DoHttpGetReciveFlowerListAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["otherId"] = mmId;
        msg.msgurl = "social/giveFlowerList";
        Common.mm_http_clinet.SendMsg(msg);
    }
    /// <summary>
    /// Shared by the flower-record and charm-rank replies. Each reply clears and refills it, so it
    /// holds whichever reply arrived last.
    /// </summary>
    private List<FlowerInfoVO> mReceiveFlowerList = new List<FlowerInfoVO>();
    public List<FlowerInfoVO> receiveFlowerList
    {
        get 
        {
            return mReceiveFlowerList;
        }
    }
    void onHttpGetReciveFlowerListBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            mReceiveFlowerList.Clear();
            for (int i = 0; i < msg.Count; i ++)
            {
                FlowerInfoVO vo = FlowerInfoVO.ParseFlower(msg[i]);
                mReceiveFlowerList.Add(vo);
            }
            Common.facade.SendNotification("m_http_recive_flower_record_list_succ");
        }
    }

    /// <summary>
    /// Fills the same list as the flower records, but each entry is parsed with ParseMeili instead
    /// of ParseFlower.
    /// </summary>
    void onHttpGetMeiliRankForOnePersonListBack(HttpReceiveMsgVO data)
    {
        if (data.errcode == 0)
        {
            JsonData msg = LitJson.JsonMapper.ToObject(new JsonReader(data.msg_data));
            mReceiveFlowerList.Clear();
            for (int i = 0; i < msg.Count; i++)
            {
                FlowerInfoVO vo = FlowerInfoVO.ParseMeili(msg[i]);
                mReceiveFlowerList.Add(vo);
            }
            Common.facade.SendNotification("m_http_get_meili_rank_for_one_person_list_succ");
        }
    }

    public void DoHttpGetMeiliRankForOnePersonListAsk(long mmId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["playerId"] = mmId;
        msg.msgurl = "social/getOfferCharmRank";
        Common.mm_http_clinet.SendMsg(msg);
    }


}
