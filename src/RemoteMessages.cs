/*
 * Maps numeric message ids to decoder objects, each of which creates an empty payload object for
 * one kind of incoming message and names the notification that kind is announced under. Every RD
 * class returns a constant id, a new GS2C instance on each CreatMsgStruct call, and a fixed
 * "remote_notice_" string. RemoteDecoders keeps one static dictionary from id to decoder, built by
 * registerDecoder on the first read of messageDic. A receiver looks up an incoming id there,
 * creates the matching payload object to fill, and uses the notification name to announce it. Ids
 * missing from the table have no decoder.
 */
#region AUTO GENERATED CODE BY CSHARP
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Contract shared by every decoder: the three members tie together a wire id, a factory for the
/// payload type, and the notification name for that payload.
/// </summary>
public interface IRemoteMessage
{
    /// <summary>
    /// Must equal the key the decoder is stored under in RemoteDecoders, because callers reach a
    /// decoder by id and the decoder reports its own id back.
    /// </summary>
    int msgId { get; }
    /// <summary>
    /// Each implementation here returns a newly constructed payload on every call, so payloads from
    /// separate messages never share storage.
    /// </summary>
    IRemoteStruct CreatMsgStruct();
    /// <summary>
    /// Each implementation returns a fixed literal that matches one RemoteNotification constant
    /// character for character.
    /// </summary>
    string NotificationType { get; }
}

/// <summary>
/// Every RD class has the same shape and keeps no state beyond its constant id, so one shared
/// instance per id in the registry serves all lookups.
/// </summary>
class RDAddBlackListBack : IRemoteMessage
{
    /// <summary>
    /// Registered as mMessageDic[605]; nothing reassigns this field, so msgId always returns 605.
    /// </summary>
    private int _msgId = 605;
    public RDAddBlackListBack() { }
    public int msgId{get{return _msgId;}}
    /// <summary>
    /// A new GS2CAddBlackListBack each call; the caller fills this object, not a cached one.
    /// </summary>
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CAddBlackListBack();
    }
    /// <summary>
    /// Same text as RemoteNotification.AddBlackListBack.
    /// </summary>
    public string NotificationType { get { return "remote_notice_AddBlackListBack"; } }
}

class RDAirDropUpdate : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5013; its notification string equals RemoteNotification.AirDropUpdate.
    /// </summary>
    private int _msgId = 5013;
    public RDAirDropUpdate() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CAirDropUpdate();
    }
    public string NotificationType { get { return "remote_notice_AirDropUpdate"; } }
}

class RDApplyBattleBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 6001, paired with RemoteNotification.ApplyBattleBack.
    /// </summary>
    private int _msgId = 6001;
    public RDApplyBattleBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CApplyBattleBack();
    }
    public string NotificationType { get { return "remote_notice_ApplyBattleBack"; } }
}

class RDAttachmentItemBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 505, between the 504 and 600 entries of the registry.
    /// </summary>
    private int _msgId = 505;
    public RDAttachmentItemBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CAttachmentItemBack();
    }
    public string NotificationType { get { return "remote_notice_AttachmentItemBack"; } }
}

class RDBattleInfoUpdate : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5012, paired with RemoteNotification.BattleInfoUpdate.
    /// </summary>
    private int _msgId = 5012;
    public RDBattleInfoUpdate() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBattleInfoUpdate();
    }
    public string NotificationType { get { return "remote_notice_BattleInfoUpdate"; } }
}

class RDBattleOverSum : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5011, paired with RemoteNotification.BattleOverSum.
    /// </summary>
    private int _msgId = 5011;
    public RDBattleOverSum() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBattleOverSum();
    }
    public string NotificationType { get { return "remote_notice_BattleOverSum"; } }
}

class RDBattleStartToJump : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5001, paired with RemoteNotification.BattleStartToJump.
    /// </summary>
    private int _msgId = 5001;
    public RDBattleStartToJump() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBattleStartToJump();
    }
    public string NotificationType { get { return "remote_notice_BattleStartToJump"; } }
}

class RDBuyItemShopBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 2004, paired with RemoteNotification.BuyItemShopBack.
    /// </summary>
    private int _msgId = 2004;
    public RDBuyItemShopBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBuyItemShopBack();
    }
    public string NotificationType { get { return "remote_notice_BuyItemShopBack"; } }
}

class RDBuyRadioBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 603, paired with RemoteNotification.BuyRadioBack.
    /// </summary>
    private int _msgId = 603;
    public RDBuyRadioBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBuyRadioBack();
    }
    public string NotificationType { get { return "remote_notice_BuyRadioBack"; } }
}

class RDBuySkinBack : IRemoteMessage
{
    private int _msgId = 2002;
    public RDBuySkinBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CBuySkinBack();
    }
    public string NotificationType { get { return "remote_notice_BuySkinBack"; } }
}

class RDChangeNameBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 102; the neighbouring key 101 belongs to RDChangeNamePriceBack, so
    /// swapping the two ids would make each message build the other's payload type.
    /// </summary>
    private int _msgId = 102;
    public RDChangeNameBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CChangeNameBack();
    }
    public string NotificationType { get { return "remote_notice_ChangeNameBack"; } }
}

class RDChangeNamePriceBack : IRemoteMessage
{
    private int _msgId = 101;
    public RDChangeNamePriceBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CChangeNamePriceBack();
    }
    public string NotificationType { get { return "remote_notice_ChangeNamePriceBack"; } }
}

class RDChatBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 600, paired with RemoteNotification.ChatBack.
    /// </summary>
    private int _msgId = 600;
    public RDChatBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CChatBack();
    }
    public string NotificationType { get { return "remote_notice_ChatBack"; } }
}

class RDChatListBack : IRemoteMessage
{
    private int _msgId = 601;
    public RDChatListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CChatListBack();
    }
    public string NotificationType { get { return "remote_notice_ChatListBack"; } }
}

class RDChipListBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 901, paired with RemoteNotification.ChipListBack.
    /// </summary>
    private int _msgId = 901;
    public RDChipListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CChipListBack();
    }
    public string NotificationType { get { return "remote_notice_ChipListBack"; } }
}

class RDComposeChipBack : IRemoteMessage
{
    private int _msgId = 902;
    public RDComposeChipBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CComposeChipBack();
    }
    public string NotificationType { get { return "remote_notice_ComposeChipBack"; } }
}

class RDDeleteMailBack : IRemoteMessage
{
    private int _msgId = 504;
    public RDDeleteMailBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CDeleteMailBack();
    }
    public string NotificationType { get { return "remote_notice_DeleteMailBack"; } }
}

class RDEquipSkinBack : IRemoteMessage
{
    private int _msgId = 2003;
    public RDEquipSkinBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CEquipSkinBack();
    }
    public string NotificationType { get { return "remote_notice_EquipSkinBack"; } }
}

class RDFighterFrameUpdate : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5010, paired with RemoteNotification.FighterFrameUpdate.
    /// </summary>
    private int _msgId = 5010;
    public RDFighterFrameUpdate() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CFighterFrameUpdate();
    }
    public string NotificationType { get { return "remote_notice_FighterFrameUpdate"; } }
}

class RDGetAttachmentBack : IRemoteMessage
{
    private int _msgId = 503;
    public RDGetAttachmentBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetAttachmentBack();
    }
    public string NotificationType { get { return "remote_notice_GetAttachmentBack"; } }
}

class RDGetBlackListBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 608, paired with RemoteNotification.GetBlackListBack.
    /// </summary>
    private int _msgId = 608;
    public RDGetBlackListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetBlackListBack();
    }
    public string NotificationType { get { return "remote_notice_GetBlackListBack"; } }
}

class RDGetDuanWeiHIstoryBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 401; the mixed-case spelling in the class, payload and notification
    /// names is part of the notification text and must stay identical in all three.
    /// </summary>
    private int _msgId = 401;
    public RDGetDuanWeiHIstoryBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetDuanWeiHIstoryBack();
    }
    public string NotificationType { get { return "remote_notice_GetDuanWeiHIstoryBack"; } }
}

class RDGetFansChatStateBack : IRemoteMessage
{
    private int _msgId = 610;
    public RDGetFansChatStateBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetFansChatStateBack();
    }
    public string NotificationType { get { return "remote_notice_GetFansChatStateBack"; } }
}

class RDGetMailInfoBack : IRemoteMessage
{
    private int _msgId = 502;
    public RDGetMailInfoBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetMailInfoBack();
    }
    public string NotificationType { get { return "remote_notice_GetMailInfoBack"; } }
}

class RDGetMailListBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 501, paired with RemoteNotification.GetMailListBack.
    /// </summary>
    private int _msgId = 501;
    public RDGetMailListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetMailListBack();
    }
    public string NotificationType { get { return "remote_notice_GetMailListBack"; } }
}

class RDGetMyAllRoleInfoBack : IRemoteMessage
{
    private int _msgId = 202;
    public RDGetMyAllRoleInfoBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetMyAllRoleInfoBack();
    }
    public string NotificationType { get { return "remote_notice_GetMyAllRoleInfoBack"; } }
}

class RDGetRankBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 301, paired with RemoteNotification.GetRankBack.
    /// </summary>
    private int _msgId = 301;
    public RDGetRankBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetRankBack();
    }
    public string NotificationType { get { return "remote_notice_GetRankBack"; } }
}

class RDGetRoleDataBack : IRemoteMessage
{
    private int _msgId = 402;
    public RDGetRoleDataBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetRoleDataBack();
    }
    public string NotificationType { get { return "remote_notice_GetRoleDataBack"; } }
}

class RDGetRoleHonorBack : IRemoteMessage
{
    private int _msgId = 403;
    public RDGetRoleHonorBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetRoleHonorBack();
    }
    public string NotificationType { get { return "remote_notice_GetRoleHonorBack"; } }
}

class RDGetSeasonRankBack : IRemoteMessage
{
    private int _msgId = 302;
    public RDGetSeasonRankBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetSeasonRankBack();
    }
    public string NotificationType { get { return "remote_notice_GetSeasonRankBack"; } }
}

class RDGetSeasonRewardBack : IRemoteMessage
{
    private int _msgId = 405;
    public RDGetSeasonRewardBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetSeasonRewardBack();
    }
    public string NotificationType { get { return "remote_notice_GetSeasonRewardBack"; } }
}

class RDGetServerIdBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 11, paired with RemoteNotification.GetServerIdBack.
    /// </summary>
    private int _msgId = 11;
    public RDGetServerIdBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetServerIdBack();
    }
    public string NotificationType { get { return "remote_notice_GetServerIdBack"; } }
}

class RDGetShareDataBack : IRemoteMessage
{
    private int _msgId = 1101;
    public RDGetShareDataBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetShareDataBack();
    }
    public string NotificationType { get { return "remote_notice_GetShareDataBack"; } }
}

class RDGetSkinListBack : IRemoteMessage
{
    private int _msgId = 2001;
    public RDGetSkinListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CGetSkinListBack();
    }
    public string NotificationType { get { return "remote_notice_GetSkinListBack"; } }
}

class RDHomePageBoxDaoJiShiBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 802, paired with RemoteNotification.HomePageBoxDaoJiShiBack.
    /// </summary>
    private int _msgId = 802;
    public RDHomePageBoxDaoJiShiBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CHomePageBoxDaoJiShiBack();
    }
    public string NotificationType { get { return "remote_notice_HomePageBoxDaoJiShiBack"; } }
}

class RDHomePageBoxListBack : IRemoteMessage
{
    private int _msgId = 801;
    public RDHomePageBoxListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CHomePageBoxListBack();
    }
    public string NotificationType { get { return "remote_notice_HomePageBoxListBack"; } }
}

class RDHomePageBoxRewardBack : IRemoteMessage
{
    private int _msgId = 803;
    public RDHomePageBoxRewardBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CHomePageBoxRewardBack();
    }
    public string NotificationType { get { return "remote_notice_HomePageBoxRewardBack"; } }
}

class RDKillRankBack : IRemoteMessage
{
    private int _msgId = 304;
    public RDKillRankBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CKillRankBack();
    }
    public string NotificationType { get { return "remote_notice_KillRankBack"; } }
}

class RDLevelRankBack : IRemoteMessage
{
    private int _msgId = 303;
    public RDLevelRankBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CLevelRankBack();
    }
    public string NotificationType { get { return "remote_notice_LevelRankBack"; } }
}

class RDLoginBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 200, paired with RemoteNotification.LoginBack.
    /// </summary>
    private int _msgId = 200;
    public RDLoginBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CLoginBack();
    }
    public string NotificationType { get { return "remote_notice_LoginBack"; } }
}

class RDMagicBoxRewardBack : IRemoteMessage
{
    private int _msgId = 804;
    public RDMagicBoxRewardBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CMagicBoxRewardBack();
    }
    public string NotificationType { get { return "remote_notice_MagicBoxRewardBack"; } }
}

class RDMyFightInfoChange : IRemoteMessage
{
    private int _msgId = 5008;
    public RDMyFightInfoChange() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CMyFightInfoChange();
    }
    public string NotificationType { get { return "remote_notice_MyFightInfoChange"; } }
}

class RDNewPlayersJoinIn : IRemoteMessage
{
    private int _msgId = 5002;
    public RDNewPlayersJoinIn() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CNewPlayersJoinIn();
    }
    public string NotificationType { get { return "remote_notice_NewPlayersJoinIn"; } }
}

class RDNewUserPush : IRemoteMessage
{
    /// <summary>
    /// Registered under key 3, paired with RemoteNotification.NewUserPush.
    /// </summary>
    private int _msgId = 3;
    public RDNewUserPush() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CNewUserPush();
    }
    public string NotificationType { get { return "remote_notice_NewUserPush"; } }
}

class RDPingBack : IRemoteMessage
{
    /// <summary>
    /// Id 0 is an ordinary registered key; an incoming id of 0 resolves to this decoder, the first
    /// entry the registry adds.
    /// </summary>
    private int _msgId = 0;
    public RDPingBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        // Returns a fresh GS2CPingBack per call, like every other decoder.
        return new GS2CPingBack();
    }
    public string NotificationType { get { return "remote_notice_PingBack"; } }
}

class RDPlayerDead : IRemoteMessage
{
    private int _msgId = 108;
    public RDPlayerDead() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CPlayerDead();
    }
    public string NotificationType { get { return "remote_notice_PlayerDead"; } }
}

class RDPlayerEnterRoomBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 1001, paired with RemoteNotification.PlayerEnterRoomBack.
    /// </summary>
    private int _msgId = 1001;
    public RDPlayerEnterRoomBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CPlayerEnterRoomBack();
    }
    public string NotificationType { get { return "remote_notice_PlayerEnterRoomBack"; } }
}

class RDPlayersMatchingQuit : IRemoteMessage
{
    private int _msgId = 5003;
    public RDPlayersMatchingQuit() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CPlayersMatchingQuit();
    }
    public string NotificationType { get { return "remote_notice_PlayersMatchingQuit"; } }
}

class RDPushBroadcastInfo : IRemoteMessage
{
    private int _msgId = 604;
    public RDPushBroadcastInfo() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CPushBroadcastInfo();
    }
    public string NotificationType { get { return "remote_notice_PushBroadcastInfo"; } }
}

class RDQuitApplyBattleBack : IRemoteMessage
{
    private int _msgId = 6002;
    public RDQuitApplyBattleBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CQuitApplyBattleBack();
    }
    public string NotificationType { get { return "remote_notice_QuitApplyBattleBack"; } }
}

class RDQuitGameBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 27, paired with RemoteNotification.QuitGameBack.
    /// </summary>
    private int _msgId = 27;
    public RDQuitGameBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CQuitGameBack();
    }
    public string NotificationType { get { return "remote_notice_QuitGameBack"; } }
}

class RDReceiveListBack : IRemoteMessage
{
    private int _msgId = 607;
    public RDReceiveListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CReceiveListBack();
    }
    public string NotificationType { get { return "remote_notice_ReceiveListBack"; } }
}

class RDReconectBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 1008; the spelling of "Reconect" carries through the payload and
    /// notification names and must match RemoteNotification.ReconectBack.
    /// </summary>
    private int _msgId = 1008;
    public RDReconectBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CReconectBack();
    }
    public string NotificationType { get { return "remote_notice_ReconectBack"; } }
}

class RDRemoveBlackListBack : IRemoteMessage
{
    private int _msgId = 606;
    public RDRemoveBlackListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CRemoveBlackListBack();
    }
    public string NotificationType { get { return "remote_notice_RemoveBlackListBack"; } }
}

class RDRoomCurrentInfoBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 6004, paired with RemoteNotification.RoomCurrentInfoBack.
    /// </summary>
    private int _msgId = 6004;
    public RDRoomCurrentInfoBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CRoomCurrentInfoBack();
    }
    public string NotificationType { get { return "remote_notice_RoomCurrentInfoBack"; } }
}

class RDSafeAreaWarning : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5009, paired with RemoteNotification.SafeAreaWarning.
    /// </summary>
    private int _msgId = 5009;
    public RDSafeAreaWarning() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSafeAreaWarning();
    }
    public string NotificationType { get { return "remote_notice_SafeAreaWarning"; } }
}

class RDSeasonJieSuanBack : IRemoteMessage
{
    private int _msgId = 404;
    public RDSeasonJieSuanBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSeasonJieSuanBack();
    }
    public string NotificationType { get { return "remote_notice_SeasonJieSuanBack"; } }
}

class RDSendFlowerBack : IRemoteMessage
{
    private int _msgId = 103;
    public RDSendFlowerBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSendFlowerBack();
    }
    public string NotificationType { get { return "remote_notice_SendFlowerBack"; } }
}

class RDSendPrivateChatBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 602, paired with RemoteNotification.SendPrivateChatBack.
    /// </summary>
    private int _msgId = 602;
    public RDSendPrivateChatBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSendPrivateChatBack();
    }
    public string NotificationType { get { return "remote_notice_SendPrivateChatBack"; } }
}

class RDSetAddrBack : IRemoteMessage
{
    private int _msgId = 100;
    public RDSetAddrBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSetAddrBack();
    }
    public string NotificationType { get { return "remote_notice_SetAddrBack"; } }
}

class RDSetFansChatBack : IRemoteMessage
{
    private int _msgId = 609;
    public RDSetFansChatBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSetFansChatBack();
    }
    public string NotificationType { get { return "remote_notice_SetFansChatBack"; } }
}

class RDSignInBoxListBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 702, while RDSignInListBack takes 701, RDSignInRewardBack 703 and
    /// RDSignInBoxRewardBack 704.
    /// </summary>
    private int _msgId = 702;
    public RDSignInBoxListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSignInBoxListBack();
    }
    public string NotificationType { get { return "remote_notice_SignInBoxListBack"; } }
}

class RDSignInBoxRewardBack : IRemoteMessage
{
    private int _msgId = 704;
    public RDSignInBoxRewardBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSignInBoxRewardBack();
    }
    public string NotificationType { get { return "remote_notice_SignInBoxRewardBack"; } }
}

class RDSignInListBack : IRemoteMessage
{
    private int _msgId = 701;
    public RDSignInListBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSignInListBack();
    }
    public string NotificationType { get { return "remote_notice_SignInListBack"; } }
}

class RDSignInRewardBack : IRemoteMessage
{
    private int _msgId = 703;
    public RDSignInRewardBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSignInRewardBack();
    }
    public string NotificationType { get { return "remote_notice_SignInRewardBack"; } }
}

class RDSnakeWatherNum : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5007; this is a separate id from RDWatcherNum's 1007, with a separate
    /// payload and notification.
    /// </summary>
    private int _msgId = 5007;
    public RDSnakeWatherNum() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CSnakeWatherNum();
    }
    public string NotificationType { get { return "remote_notice_SnakeWatherNum"; } }
}

class RDStartBattleBack : IRemoteMessage
{
    private int _msgId = 6003;
    public RDStartBattleBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CStartBattleBack();
    }
    public string NotificationType { get { return "remote_notice_StartBattleBack"; } }
}

class RDStartWattingBattleBack : IRemoteMessage
{
    /// <summary>
    /// Registered under key 5000, the lowest of the 5000-range ids, paired with
    /// RemoteNotification.StartWattingBattleBack.
    /// </summary>
    private int _msgId = 5000;
    public RDStartWattingBattleBack() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CStartWattingBattleBack();
    }
    public string NotificationType { get { return "remote_notice_StartWattingBattleBack"; } }
}

class RDWatcherNum : IRemoteMessage
{
    private int _msgId = 1007;
    public RDWatcherNum() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CWatcherNum();
    }
    public string NotificationType { get { return "remote_notice_WatcherNum"; } }
}

class RDWatchGame : IRemoteMessage
{
    /// <summary>
    /// Registered under key 1006, paired with RemoteNotification.WatchGame.
    /// </summary>
    private int _msgId = 1006;
    public RDWatchGame() { }
    public int msgId{get{return _msgId;}}
    public IRemoteStruct CreatMsgStruct()
    {
        return new GS2CWatchGame();
    }
    public string NotificationType { get { return "remote_notice_WatchGame"; } }
}


/// <summary>
/// Owns the id-to-decoder table; all of its state is static, so the empty instance constructor
/// creates an object with nothing of its own.
/// </summary>
public class RemoteDecoders
{
    /// <summary>
    /// Null until the first read of messageDic or a direct registerDecoder call; after that, it
    /// holds one decoder instance per registered id.
    /// </summary>
    static Dictionary<int, IRemoteMessage> mMessageDic;

    public RemoteDecoders() { }

    /// <summary>
    /// Lazily builds the table on first access, so callers need no setup step before looking up an
    /// id.
    /// </summary>
    public static Dictionary<int, IRemoteMessage> messageDic
    {
        get
        {
            // The null check is the only guard, so the first read pays the cost of building the
            // table and later reads return the same dictionary.
            if (mMessageDic == null) {
                registerDecoder();
            }
            return mMessageDic;
        }
    }

    /// <summary>
	/// 注册
	/// </summary>
	public static void registerDecoder()
	{
	    // A new dictionary replaces any earlier one on every call, so calling this again rebuilds
	    // all decoders, and a caller that kept the old dictionary keeps the old instances.
	    mMessageDic = new Dictionary<int, IRemoteMessage>();

			// Keys are written with the indexer setter, so a repeated key would silently replace
			// the earlier decoder instead of throwing as Add would; every key below is distinct
			// and equals the msgId of the decoder stored under it, listed in ascending order.
			mMessageDic[   0] = new RDPingBack();
			mMessageDic[   3] = new RDNewUserPush();
			mMessageDic[  11] = new RDGetServerIdBack();
			mMessageDic[  27] = new RDQuitGameBack();
			mMessageDic[ 100] = new RDSetAddrBack();
			mMessageDic[ 101] = new RDChangeNamePriceBack();
			mMessageDic[ 102] = new RDChangeNameBack();
			mMessageDic[ 103] = new RDSendFlowerBack();
			mMessageDic[ 108] = new RDPlayerDead();
			mMessageDic[ 200] = new RDLoginBack();
			mMessageDic[ 202] = new RDGetMyAllRoleInfoBack();
			mMessageDic[ 301] = new RDGetRankBack();
			mMessageDic[ 302] = new RDGetSeasonRankBack();
			mMessageDic[ 303] = new RDLevelRankBack();
			mMessageDic[ 304] = new RDKillRankBack();
			mMessageDic[ 401] = new RDGetDuanWeiHIstoryBack();
			mMessageDic[ 402] = new RDGetRoleDataBack();
			mMessageDic[ 403] = new RDGetRoleHonorBack();
			mMessageDic[ 404] = new RDSeasonJieSuanBack();
			mMessageDic[ 405] = new RDGetSeasonRewardBack();
			mMessageDic[ 501] = new RDGetMailListBack();
			mMessageDic[ 502] = new RDGetMailInfoBack();
			mMessageDic[ 503] = new RDGetAttachmentBack();
			mMessageDic[ 504] = new RDDeleteMailBack();
			mMessageDic[ 505] = new RDAttachmentItemBack();
			mMessageDic[ 600] = new RDChatBack();
			mMessageDic[ 601] = new RDChatListBack();
			mMessageDic[ 602] = new RDSendPrivateChatBack();
			mMessageDic[ 603] = new RDBuyRadioBack();
			mMessageDic[ 604] = new RDPushBroadcastInfo();
			mMessageDic[ 605] = new RDAddBlackListBack();
			mMessageDic[ 606] = new RDRemoveBlackListBack();
			mMessageDic[ 607] = new RDReceiveListBack();
			mMessageDic[ 608] = new RDGetBlackListBack();
			mMessageDic[ 609] = new RDSetFansChatBack();
			mMessageDic[ 610] = new RDGetFansChatStateBack();
			mMessageDic[ 701] = new RDSignInListBack();
			mMessageDic[ 702] = new RDSignInBoxListBack();
			mMessageDic[ 703] = new RDSignInRewardBack();
			mMessageDic[ 704] = new RDSignInBoxRewardBack();
			mMessageDic[ 801] = new RDHomePageBoxListBack();
			mMessageDic[ 802] = new RDHomePageBoxDaoJiShiBack();
			mMessageDic[ 803] = new RDHomePageBoxRewardBack();
			mMessageDic[ 804] = new RDMagicBoxRewardBack();
			mMessageDic[ 901] = new RDChipListBack();
			mMessageDic[ 902] = new RDComposeChipBack();
			mMessageDic[1001] = new RDPlayerEnterRoomBack();
			mMessageDic[1006] = new RDWatchGame();
			mMessageDic[1007] = new RDWatcherNum();
			mMessageDic[1008] = new RDReconectBack();
			mMessageDic[1101] = new RDGetShareDataBack();
			mMessageDic[2001] = new RDGetSkinListBack();
			mMessageDic[2002] = new RDBuySkinBack();
			mMessageDic[2003] = new RDEquipSkinBack();
			mMessageDic[2004] = new RDBuyItemShopBack();
			// The 5000-range keys skip 5004 to 5006, so those ids have no decoder.
			mMessageDic[5000] = new RDStartWattingBattleBack();
			mMessageDic[5001] = new RDBattleStartToJump();
			mMessageDic[5002] = new RDNewPlayersJoinIn();
			mMessageDic[5003] = new RDPlayersMatchingQuit();
			mMessageDic[5007] = new RDSnakeWatherNum();
			mMessageDic[5008] = new RDMyFightInfoChange();
			mMessageDic[5009] = new RDSafeAreaWarning();
			mMessageDic[5010] = new RDFighterFrameUpdate();
			mMessageDic[5011] = new RDBattleOverSum();
			mMessageDic[5012] = new RDBattleInfoUpdate();
			mMessageDic[5013] = new RDAirDropUpdate();
			mMessageDic[6001] = new RDApplyBattleBack();
			mMessageDic[6002] = new RDQuitApplyBattleBack();
			mMessageDic[6003] = new RDStartBattleBack();
			mMessageDic[6004] = new RDRoomCurrentInfoBack();
	}

}
#endregion // END AUTO GENERATED
