/// <summary>
/// Values and managers shared by the whole client. The start sets the managers and the values
/// read from the settings and PlayerPrefs; the version file sets the server values
/// (AssetsManager.setConfigsFromVerconfig).
/// </summary>
public static class Common
{
	/// <summary>
	/// Always the current facade, so it is a fresh one after AppFacade.DestroyInstance.
	/// </summary>
	public static AppFacade facade
	{
		get { return AppFacade.Instance; }
	}

	public static UIManager ui;
	public static AssetsManager res;
	public static AudioManager audio;
	public static SceneTools m_sceneTools;
	public static GameServer gServer;
	public static BattleServer battleServer;
	public static GUdpClient gUdpServer;
	public static AsyncImageDownload imgDownload;
	public static HttpClient mm_http_clinet;
	public static LbsInfo lbsInfo;
	public static IpInfo ipInfo;
	public static TurlInfo turlInfo;

	// From the version file.
	public static GameVerStruct remoteVersion;
	public static int remoteResVersion = 0;
	public static string host = string.Empty;
	public static int port = 0;
	public static string appStoreUrl = string.Empty;
	public static string client_force_update = string.Empty;
	/// <summary>
	/// 2 means the update is optional.
	/// </summary>
	public static int isShowUpdate = 0;
	public static bool isOpenFree = false;
	public static int photoQuality = 0;
	public static int photoWidth = 0;
	public static int photosmall = 0;
	public static int tPhotoWidth = 0;
	public static string downloadName = string.Empty;
	public static string downloadSize = string.Empty;
	public static string downloadUrl = string.Empty;
	public static int AccessAppId = 0;
	public static string AccessBucket = string.Empty;
	public static string m_mm_http_url = string.Empty;
	public static string qq_qun = string.Empty;
	public static string main_show_tip = string.Empty;
	public static string resHost = string.Empty;

	// From the settings.
	public static string resTxtHost = string.Empty;
	public static string res_img_host = string.Empty;
	public static string webSite = string.Empty;
	public static int mmAppId = 0;
	public static string AccessSecretID = string.Empty;
	public static string AccessSecretKey = string.Empty;
	public static bool isAppAuditing = false;
	public static bool isOpenMainBgSound = false;
	public static float m_battle_raycast_height = 0f;
	public static float m_bullet_pos_front = 0f;
	public static string devId = string.Empty;

	// From PlayerPrefs.
	public static string last_login_proof = string.Empty;
	public static string last_login_phone_number = string.Empty;
	public static int needCheck = 0;

	// Set while the client runs.
	public static string AccessKeySign = string.Empty;
	public static string battle_host = string.Empty;
	public static int battle_port = 0;
	public static string city = string.Empty;
	public static string self_turl = string.Empty;
	public static string sid = string.Empty;
	public static long mm_login_mm_id = -1;
	public static string mm_login_acc = string.Empty;
	public static bool isLoginSucc = false;
	public static bool is_wait_for_mm_http_back = false;
	public static bool is_in_battle_win = false;
	public static bool topIsShowDailyList = false;
	public static bool is_pre_load_succ = false;
	public static bool isOpenPopwin = false;
	public static bool isOpenSysPop = false;
}
