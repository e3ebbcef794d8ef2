using UnityEngine;
using LitJson;

/// <summary>
/// The scene-0 script: fills Common from the settings and PlayerPrefs, builds the facade, the
/// managers, the servers and the models, then shows the preload window and starts the version
/// check. GameManager.restartGame reloads scene 0, so all of this runs again on a fresh facade.
/// </summary>
public class GameStart : MonoBehaviour
{
	public UIManager ui;
	public AssetsManager res;
	public AudioManager audioManager;
	public SceneTools sceneTools;

	void Start()
	{
		JsonData settings = JsonMapper.ToObject((Resources.Load("config/settings") as TextAsset).text);
		Common.resTxtHost = (string)settings["resTxtHost"];
		Common.res_img_host = (string)settings["res_img_host"];
		Common.webSite = (string)settings["webSite"];
		Common.mmAppId = (int)settings["mmAppId"];
		Common.AccessSecretID = (string)settings["AccessSecretID"];
		Common.AccessSecretKey = (string)settings["AccessSecretKey"];
		Common.isAppAuditing = (bool)settings["isAppAuditing"];
		Common.isOpenMainBgSound = (bool)settings["isOpenMainBgSound"];
		Common.m_battle_raycast_height = (float)(double)settings["m_battle_raycast_height"];
		Common.m_bullet_pos_front = (float)(double)settings["m_bullet_pos_front"];
		Common.devId = SystemInfo.deviceUniqueIdentifier;
		Common.last_login_proof = PlayerPrefs.GetString("last_login_proof", string.Empty);
		Common.last_login_phone_number = PlayerPrefs.GetString("last_login_phone_number", string.Empty);
		Common.needCheck = PlayerPrefs.GetInt("imgCheckTimes", 0);

		AppFacade facade = Common.facade;

		Common.ui = ui;
		Common.res = res;
		Common.audio = audioManager;
		Common.m_sceneTools = sceneTools;

		Common.gServer = new GameObject("GameServer").AddComponent<GameServer>();
		Common.battleServer = new GameObject("BattleServer").AddComponent<BattleServer>();
		Common.mm_http_clinet = gameObject.AddComponent<HttpClient>();
		Common.gUdpServer = new GUdpClient();
		Common.gUdpServer.initUdp(gameObject.AddComponent<UdpMsgReceive>());
		Common.imgDownload = AsyncImageDownload.CreateSingleton(gameObject);
		Common.lbsInfo = new LbsInfo();
		Common.ipInfo = new IpInfo();
		Common.turlInfo = new TurlInfo();

		facade.RegisterModel(StaticDataModel.NAME, new StaticDataModel());
		facade.RegisterModel(InfoModel.NAME, new InfoModel());
		facade.RegisterModel(BattleModel.NAME, new BattleModel());
		facade.RegisterModel(ChatModel.NAME, new ChatModel());
		facade.RegisterModel(ChestModel.NAME, new ChestModel());
		facade.RegisterModel(FriendModel.NAME, new FriendModel());
		facade.RegisterModel(MailModel.NAME, new MailModel());
		facade.RegisterModel(RankModel.NAME, new RankModel());
		facade.RegisterModel(StoreModel.NAME, new StoreModel());
		facade.RegisterModel(ActivityModel.NAME, new ActivityModel());

		GameManager.Instance();
		// After a restart the HttpManager singleton still exists and only knew the old facade.
		facade.RegisterResponder(HttpManager.Instance());

		Common.ui.ShowPreLoadWin();
		Common.res.StartPreLoad();
	}
}
