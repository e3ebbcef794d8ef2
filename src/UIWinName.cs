/*
 * Path-like names of UI window prefabs, grouped by feature folder. Callers pass them to the UI
 * manager's open, popup and tip methods; for example, NavigationWin opens SOCIAL_UI_WIN and
 * creates CHAT_UI_WIN.
 */
using UnityEngine;


    public class UIWinName
    {
		/// <summary>
		/// Shared windows. PreLoadWin opens SETTING_NET, ShareTools shows SHOW_INFO_TIP, and the
		/// static helpers of UpdateChoosePop and UpdatePop open UPDATE_CHOOSE_POP and UPDATE_POP.
		/// </summary>
		public const string NAVIGATION_WIN = "UI/Common/NavigationWin";
		public const string SETTING_NET = "UI/Common/SettingNet";
		public const string ALERT = "UI/Common/Alert";
		public const string CONFIRM = "UI/Common/Confirm";
		public const string APK_LOAD = "UI/Common/APKLoad";
		public const string UPDATE_POP = "UI/Common/UpdatePop";
		public const string UPDATE_APK = "UI/Common/UpdateAPK";
		public const string UPDATE_CHOOSE_POP = "UI/Common/UpdateChoosePop";
		public const string SHOW_INFO_TIP = "UI/Common/ShowInfoTip";
		public const string HORN_INFO_ITEM = "UI/Common/HornInfoItem";


		/// <summary>
		/// Main shell: the main UI, login and settings windows.
		/// </summary>
		public const string MAIN_UI_WIN = "UI/Main/MainUIWin";
		public const string LOGIN_WIN = "UI/Main/LoginWin";
		public const string SETTING_WIN = "UI/Main/SettingWin";
		

        /// <summary>
        /// Windows in the Info folder.
        /// </summary>
        public const string ZHXX_UI_WIN = "UI/Info/ZhxxUIWin";
        public const string SEND_NOTICE_POP = "UI/Info/SendNoticePop";
        
		/// <summary>
		/// Battle flow: scene-switch loading, the battle window, and its wait and result popups.
		/// </summary>
		public const string SWITCH_SCENE_LOADING = "UI/Battle/SwitchSceneLoading";
		public const string BATTLE_WIN = "UI/Battle/BattleWin";
		public const string BATTLE_WAIT_POP = "UI/Battle/BattleWaitPop";
		public const string BATTLE_OVER_POP = "UI/Battle/BattleOverPop";

		/// <summary>
		/// Friend list and friend search popup.
		/// </summary>
		public const string FRIEND_UI_WIN = "UI/Friend/FriendUIWin";
		public const string FRIEND_SEARCH_POP = "UI/Friend/FriendSearchPop";

		/// <summary>
		/// NavigationWin opens the social window with roleId and mmId. The constants after it are
		/// that folder's profile, album and other popups.
		/// </summary>
		public const string SOCIAL_UI_WIN = "UI/Social/SocialUIWin";
        public const string ROLE_INFO_HOMEPAGE_WIN = "UI/Social/RoleInfoHomePageWin";
        public const string PHOTO_ALBUM_UI_WIN = "UI/Social/PhotoAlbumUIWin";
        public const string BATTLE_INFO_POP = "UI/Social/BattleInfoPop";
        public const string CHOOSE_HEAD_POP = "UI/Social/ChooseHeadPop";
        public const string CHOOSE_KUANG_POP = "UI/Social/ChoosekuangPop";
        public const string CHANGE_NICK_POP = "UI/Social/ChangeNickPop";
        public const string SEASON_INFO_SHOW_POP = "UI/Social/SeasonInfoShowPop";
        public const string SEND_FLOWER_POP = "UI/Social/SendFlowerPop";
        public const string SEND_FLOWER_ALERT_POP = "UI/Social/SendFlowerAlertPop";
        public const string BUY_ITEM_POP = "UI/Social/BuyItemPop";
        public const string SOCIAL_MEILI_POP = "UI/Social/SocialMeiliPop";

		/// <summary>
		/// Store window, with its sub-windows and popups.
		/// </summary>
		public const string STORE_UI_WIN = "UI/Store/StoreUIWin";
        public const string FREE_ZUAN_POP_WIN = "UI/Store/FreeZuanPopWin";
        public const string STORE_ROLE_WIN = "UI/Store/StoreRoleWin";
        public const string STORE_DJ_WIN = "UI/Store/StoreDjWin";
        public const string STORE_CHEST_WIN = "UI/Store/StoreChestWin";
        public const string PIECES_PKG_POP = "UI/Store/PiecesPkgPop";

        

        /// <summary>
        /// NavigationWin instantiates CHAT_UI_WIN under its chat panel.
        /// </summary>
        public const string CHAT_UI_WIN = "UI/Chat/ChatUIWin";
        public const string CHAT_CHOOSE_POP = "UI/Chat/ChatChoosePop";

        /// <summary>
        /// Ranking window.
        /// </summary>
        public const string RANK_UI_WIN = "UI/Rank/RankUIWin";

        /// <summary>
        /// Mail list and mail detail popup.
        /// </summary>
        public const string MAIL_WIN = "UI/Mail/MailWin";
        public const string MAIL_INFO_POP = "UI/Mail/MailInfoPop";

        /// <summary>
        /// Reward info and reward display popups.
        /// </summary>
        public const string REWARD_INFO_POP = "UI/Reward/RewardInfoPop";
        public const string REWARD_SHOW_POP = "UI/Reward/RewardShowPop";

        /// <summary>
        /// Windows in the MM folder for registration, login and password.
        /// </summary>
        public const string MM_REGISTER_POP = "UI/MM/MMRegisterPop";
        public const string MM_LOGIN_WIN = "UI/MM/MMLoginWin";
        public const string MM_LOGIN_MSG_POP = "UI/MM/MMLoginMsgPop";
        public const string MM_LOGIN_PWD_POP = "UI/MM/MMLoginPwdPop";
        public const string MM_UP_REGISTER_POP = "UI/MM/MMUpRegisterPop";
        public const string MM_SET_PWD_POP = "UI/MM/MMSetPwdPop";

        /// <summary>
        /// Activity list, daily window and reward-count popup.
        /// </summary>
        public const string ACTIVITY_LIST_WIN = "UI/Activity/ActivityListWin";
        public const string DAILY_SGIN_WIN = "UI/Activity/DailySginWin";
        public const string COUNT_REWARD_INFO_POP = "UI/Activity/CountRewardInfoPop";

        /// <summary>
        /// Chest info and chest detail popups.
        /// </summary>
        public const string CHEST_INFO_POP = "UI/Chest/ChestInfoPop";
        public const string CHEST_INFO_DETAIL_POP = "UI/Chest/ChestInfoDetailPop";


    }
