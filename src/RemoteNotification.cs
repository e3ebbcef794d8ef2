/*
 * Gathers, as compile-time string constants, the notification names that the decoders'
 * NotificationType properties return, listed in the same ascending message-id order as the
 * registry in RemoteDecoders. Each constant's text is identical to the literal in the matching RD
 * class, so a listener can subscribe with RemoteNotification.X and receive what the decoder
 * announces without repeating the literal.
 */
#region AUTO GENERATED CODE BY CSHARP

using UnityEngine;

/// <summary>
/// Holds only constants and is never instantiated by the code here; each name is the decoder class
/// name without its RD prefix.
/// </summary>
public class RemoteNotification
{
		/// <summary>
		/// Matches RDPingBack.NotificationType, the decoder for id 0.
		/// </summary>
		public const string PingBack = "remote_notice_PingBack";
		public const string NewUserPush = "remote_notice_NewUserPush";
		public const string GetServerIdBack = "remote_notice_GetServerIdBack";
		public const string QuitGameBack = "remote_notice_QuitGameBack";
		public const string SetAddrBack = "remote_notice_SetAddrBack";
		public const string ChangeNamePriceBack = "remote_notice_ChangeNamePriceBack";
		public const string ChangeNameBack = "remote_notice_ChangeNameBack";
		public const string SendFlowerBack = "remote_notice_SendFlowerBack";
		public const string PlayerDead = "remote_notice_PlayerDead";
		public const string LoginBack = "remote_notice_LoginBack";
		public const string GetMyAllRoleInfoBack = "remote_notice_GetMyAllRoleInfoBack";
		public const string GetRankBack = "remote_notice_GetRankBack";
		public const string GetSeasonRankBack = "remote_notice_GetSeasonRankBack";
		public const string LevelRankBack = "remote_notice_LevelRankBack";
		public const string KillRankBack = "remote_notice_KillRankBack";
		/// <summary>
		/// Keeps the mixed-case spelling used by RDGetDuanWeiHIstoryBack, since subscriptions only
		/// match on identical text.
		/// </summary>
		public const string GetDuanWeiHIstoryBack = "remote_notice_GetDuanWeiHIstoryBack";
		public const string GetRoleDataBack = "remote_notice_GetRoleDataBack";
		public const string GetRoleHonorBack = "remote_notice_GetRoleHonorBack";
		public const string SeasonJieSuanBack = "remote_notice_SeasonJieSuanBack";
		public const string GetSeasonRewardBack = "remote_notice_GetSeasonRewardBack";
		public const string GetMailListBack = "remote_notice_GetMailListBack";
		public const string GetMailInfoBack = "remote_notice_GetMailInfoBack";
		/// <summary>
		/// Matches the decoder registered under id 503; the next constant belongs to id 504.
		/// </summary>
		public const string GetAttachmentBack = "remote_notice_GetAttachmentBack";
		public const string DeleteMailBack = "remote_notice_DeleteMailBack";
		public const string ChatBack = "remote_notice_ChatBack";
		public const string ChatListBack = "remote_notice_ChatListBack";
		public const string SendPrivateChatBack = "remote_notice_SendPrivateChatBack";
		public const string BuyRadioBack = "remote_notice_BuyRadioBack";
		public const string PushBroadcastInfo = "remote_notice_PushBroadcastInfo";
		public const string AddBlackListBack = "remote_notice_AddBlackListBack";
		public const string RemoveBlackListBack = "remote_notice_RemoveBlackListBack";
		public const string ReceiveListBack = "remote_notice_ReceiveListBack";
		public const string GetBlackListBack = "remote_notice_GetBlackListBack";
		public const string SetFansChatBack = "remote_notice_SetFansChatBack";
		public const string GetFansChatStateBack = "remote_notice_GetFansChatStateBack";
		public const string SignInListBack = "remote_notice_SignInListBack";
		public const string SignInBoxListBack = "remote_notice_SignInBoxListBack";
		public const string SignInRewardBack = "remote_notice_SignInRewardBack";
		public const string SignInBoxRewardBack = "remote_notice_SignInBoxRewardBack";
		public const string HomePageBoxListBack = "remote_notice_HomePageBoxListBack";
		public const string HomePageBoxDaoJiShiBack = "remote_notice_HomePageBoxDaoJiShiBack";
		public const string HomePageBoxRewardBack = "remote_notice_HomePageBoxRewardBack";
		public const string MagicBoxRewardBack = "remote_notice_MagicBoxRewardBack";
		public const string ChipListBack = "remote_notice_ChipListBack";
		public const string ComposeChipBack = "remote_notice_ComposeChipBack";
		public const string PlayerEnterRoomBack = "remote_notice_PlayerEnterRoomBack";
		public const string WatchGame = "remote_notice_WatchGame";
		public const string WatcherNum = "remote_notice_WatcherNum";
		/// <summary>
		/// Spelled exactly as RDReconectBack returns it; correcting only one side would break
		/// matching.
		/// </summary>
		public const string ReconectBack = "remote_notice_ReconectBack";
		public const string GetShareDataBack = "remote_notice_GetShareDataBack";
		public const string GetSkinListBack = "remote_notice_GetSkinListBack";
		public const string BuySkinBack = "remote_notice_BuySkinBack";
		public const string EquipSkinBack = "remote_notice_EquipSkinBack";
		public const string BuyItemShopBack = "remote_notice_BuyItemShopBack";
		/// <summary>
		/// Starts the run of constants for the 5000-range ids, in the registry's order.
		/// </summary>
		public const string StartWattingBattleBack = "remote_notice_StartWattingBattleBack";
		public const string BattleStartToJump = "remote_notice_BattleStartToJump";
		public const string NewPlayersJoinIn = "remote_notice_NewPlayersJoinIn";
		public const string PlayersMatchingQuit = "remote_notice_PlayersMatchingQuit";
		public const string SnakeWatherNum = "remote_notice_SnakeWatherNum";
		public const string MyFightInfoChange = "remote_notice_MyFightInfoChange";
		public const string SafeAreaWarning = "remote_notice_SafeAreaWarning";
		public const string FighterFrameUpdate = "remote_notice_FighterFrameUpdate";
		public const string BattleOverSum = "remote_notice_BattleOverSum";
		public const string BattleInfoUpdate = "remote_notice_BattleInfoUpdate";
		public const string AirDropUpdate = "remote_notice_AirDropUpdate";
		/// <summary>
		/// Starts the run for the 6000-range ids, ending with RoomCurrentInfoBack for id 6004.
		/// </summary>
		public const string ApplyBattleBack = "remote_notice_ApplyBattleBack";
		public const string QuitApplyBattleBack = "remote_notice_QuitApplyBattleBack";
		public const string StartBattleBack = "remote_notice_StartBattleBack";
		public const string RoomCurrentInfoBack = "remote_notice_RoomCurrentInfoBack";
}
#endregion // END AUTO GENERATED
