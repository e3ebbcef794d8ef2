using System;
using System.Collections.Generic;
using System.Collections;
using Game.FrameWork.Interfaces;
using UnityEngine;
using LitJson;

public class AssetsManager : MonoBehaviour, INoticeResponder
{

	public delegate void OnResLoaded(UnityEngine.Object asset);

	public delegate void OnGOLoaded(GameObject go);

	public bool isBattleTest = false;
	
	/// <summary>
	/// 本地编辑器加载模式
	/// </summary>
	public bool isEditorTest = false;

	public static string csvpath = string.Empty;
	private bool m_resLoading = false;

	//资源缓存表
	private Dictionary<string, ResUnit> mResDic = new Dictionary<string, ResUnit>();

	//热更缓存池
	private Dictionary<int, AssetBundle> mBundlsDic = new Dictionary<int, AssetBundle>();

	private IList<string> _noticeList = new string[]{};

	private Dictionary<string, Texture2D> textureTempDic = new Dictionary<string, Texture2D>();

	void Awake()
	{
		csvpath = Application.persistentDataPath + "/CSVFile/";
		MyTools.createFileDirectory(csvpath);
	}

	public static string PkgName(int verint, int resint)
	{
		string va = "pkg_";
		#if UNITY_EDITOR
		va += "iphone_";
		#elif UNITY_ANDROID
		va += "android_";
		#elif UNITY_IOS
		va += "ios_";
		#elif UNITY_IPHONE
		va += "iphone_";
		#else
		va += "iphone_";
		#endif
		
		return va + verint + "_" + resint + ".pkg";
	}

	public static string RegistryName(int verint, int resver)
	{
		string va = "registry";
		#if UNITY_EDITOR
		va += "_iphone";
		#elif UNITY_ANDROID
		va += "_android";
		#elif UNITY_IOS
		va += "_ios";
		#elif UNITY_IPHONE
		va += "_iphone";
		#else
		va += "_iphone";
		#endif
		return va + "_" + verint + "_" + resver + ".pkg";
	}

	public static string VerCheckName
	{
		get
		{
			string text = "clientver";
			#if UNITY_EDITOR
			text += "_iphone";
			#elif UNITY_ANDROID
			text += "_android-" + ClientInfo.Instance.channelId;
			#elif UNITY_IOS
			text += "_ios-" + ClientInfo.Instance.channelId;
			#elif UNITY_IPHONE
			text += "_iphone";
			#else
			text += "_iphone";
			#endif
			text += "_" + ClientInfo.Instance.version.ToMarkInt();
			return text + ".txt";
		}
	}

	public IList<string> NotificationList()
	{
		return _noticeList;
	}

	public void NotifyHandler(INotification note)
	{

	}

	public void StartPreLoad()
	{
		StartCoroutine (CheckAndUpdate ());
	}

	IEnumerator CheckAndUpdate()
	{
		if (isEditorTest) {
			Common.facade.SendNotification("pre_load_succ");
			yield break;
		}
		string checkverurl = string.Empty;
		checkverurl = Common.resTxtHost + VerCheckName + "?" + MyTools.GMT ();
		WWW www = new WWW (checkverurl);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{   
			Debug.Log(www.error);
			Common.facade.SendNotification("network_error");
			yield break;
		}
		Debug.Log (www.text);
		JsonData verjson = LitJson.JsonMapper.ToObject(new JsonReader(www.text));
		setConfigsFromVerconfig (verjson);
		//强制更新
		if (ClientInfo.Instance.version.isBiggerThan (Common.remoteVersion) != 0 &&  Common.isShowUpdate != 2) {

			Common.facade.SendNotification("client_force_update");
			yield break;
		}
		
		string registryName = RegistryName(Common.remoteVersion.ToMarkInt(), Common.remoteResVersion);
		Debug.Log (Caching.IsVersionCached(registryName, 1) + "+++++++++++++++++++" + registryName);
		// 加载resource
		www = WWW.LoadFromCacheOrDownload(Common.resHost + registryName, 1); // 缓存
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{   
			Common.facade.SendNotification("network_error", registryName + "资源比对文件更新出错,请稍后再试"); 
			Debug.Log("无法加载 " + registryName + www.error + ":" + www.url);
			yield break;
		}

		var registryBundle = www.assetBundle;
		var registry = registryBundle.LoadAsset("registry", typeof(TextAsset)) as TextAsset;
		
		if(!ParseRegistry(registry.text))
		{
			registryBundle.Unload(true);
			Common.facade.SendNotification("network_error", "资源比对发生错误，请稍后重试");
			yield break;
		}
		registryBundle.Unload(true);
		Debug.Log ("加载资源列表成功, 共有资源：" + mResDic.Count 
		           + "个, 需要更新 " + mBundlsDic.Count + " 个包");
		Dictionary<int, AssetBundle> temp = new Dictionary<int, AssetBundle>();
		foreach (var pkgVersion in mBundlsDic.Keys)
		{
			int verInt = ClientInfo.Instance.version.ToMarkInt();
			Debug.Log ("开始加载补丁：" + PkgName(verInt, pkgVersion));
			www = WWW.LoadFromCacheOrDownload(Common.resHost + PkgName(verInt, pkgVersion), 1);
			Debug.Log("正在加载补丁：" + Common.resHost + PkgName(verInt, pkgVersion));
			while(!www.isDone)
			{
				Common.ui.PreLoadInfo.text = "("+ (int)(www.progress * 100) + "/100)";
				yield return null;
			}
			if(!string.IsNullOrEmpty(www.error))
			{
				Common.facade.SendNotification("network_error", "资源更新出错,请稍后再试：" + PkgName(verInt, pkgVersion));
				Debug.Log ("更新补丁失败：" + PkgName(verInt, pkgVersion) + "/" + www.error + ":" + www.url);
				yield break;
			}
			Common.ui.PreLoadInfo.text = "(100/100)";
			Debug.Log("补丁：" + pkgVersion + "加载完成");
			temp[pkgVersion] = www.assetBundle;
		}
		foreach(var key in temp.Keys)
		{
			mBundlsDic[key] = temp[key];
		}
		temp.Clear();

		if(Common.isShowUpdate == 2)
		{
			Common.facade.SendNotification("client_force_update");
			yield break;
		}else
		{
			Common.facade.SendNotification("pre_load_succ");
		}
	}
	
	private void setConfigsFromVerconfig(JsonData verjson)
	{
		Common.remoteVersion = new GameVerStruct (verjson ["ver"].ToString());
		Common.remoteResVersion = (int)verjson ["resVer"];
		
		Common.host = (string)verjson ["host"];
		Common.port = (int)verjson ["port"];

		Common.appStoreUrl = (string)verjson["appurl"];
		Common.client_force_update = (string)verjson["update_tip"];
		Common.isShowUpdate = (int)(verjson["force_update"]);
		Common.isOpenFree = ((int)(verjson["open_free"]))==1;
		Common.photoQuality =((int)verjson["phote_quality"]);
		Common.photoWidth =((int)verjson["phote_w"]);
		Common.photosmall =((int)verjson["phote_small_w"]);
		Common.tPhotoWidth =((int)verjson["phote_team_w"]);
		Common.downloadName =((string)verjson["download_name"]);
		Common.downloadSize=((string)verjson["download_size"]);
		Common.AccessAppId = ((int)verjson["access_appid"]);
		Common.AccessBucket = ((string)verjson["access_bucket"]);
		Common.m_mm_http_url = ((string)(verjson["m_mm_http_url"]));
		Common.qq_qun = (string)verjson["qq_qun"];
		Common.main_show_tip = (string)verjson["main_show_tip"];
		Common.downloadUrl = (string)verjson["downloadurl"];
		
		Common.resHost = (string)verjson["res_host"];
		
	}
	
	private bool ParseRegistry(string str)
	{
		mResDic.Clear();
		mBundlsDic.Clear();
		var root = LitJson.JsonMapper.ToObject(new LitJson.JsonReader(str));
		GameVerStruct remoteVer = new GameVerStruct((string)root[0]);
		int remoteresVer = (int)root[1];
		if(Common.remoteVersion.isBiggerThan(remoteVer) != 0 || 
		   Common.remoteResVersion != remoteresVer) // 为了防止卡资源，仅比较大版本和资源表版本
			return false;
		JsonData rootRes = root[2];
		
		for(int i = 0, max = rootRes.Count; i < max; ++i)
		{
			ResUnit resunit = new ResUnit();
			resunit.clearPath = (string)rootRes[i][0];
			resunit.version = (int)rootRes[i][1];
			resunit.type = (string)rootRes[i][2];
			string key = resunit.clearPath + "_" + resunit.type;
			mResDic.Add(key, resunit);
			if(resunit.version > ClientInfo.Instance.resVersion) // 仅在比对的时候才初始化更新池
				mBundlsDic[resunit.version] = null;
		}
		root.Clear();
		return true;
	}

	public GameObject AddChildLocal(GameObject parent, string resName)
	{
		GameObject go = localLoad (resName, null) as GameObject;
		AddChild(parent, go);
		return go;
	}
	
	public GameObject AddChild(GameObject parent, GameObject go)
	{
		return AddChild (parent, go, Vector3.zero);
	}
	
	public GameObject AddChildLocalBattle(GameObject parent, string resName)
	{
		GameObject go = localLoad(resName, null) as GameObject;
		return AddChildBattle (parent, go);
	}
	
	public GameObject AddChildBattle(GameObject parent, GameObject go)
	{
		if (go != null && parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
		}
		return go;
	}
	
	public GameObject AddChildNotWindows(GameObject parent, GameObject go)
	{
		if (go != null && parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
	
	public GameObject popWinAddChildLocal(GameObject parent, string resName)
	{
		GameObject go = localLoad (resName, null) as GameObject;
		var depth = 0;
		if (go != null && parent != null) {
			depth = MyTools.CalculateNextUIPanelDepth(parent);
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		GWindow gwin = go != null ? go.GetComponent<GWindow>() : null;
		if (gwin != null)
		{
			//窗口本身的Panel信息
			UIPanel uipanel = go.GetComponent<UIPanel>();
			if(uipanel!=null){
				uipanel.depth = depth;
				uipanel.sortingOrder = depth;
			}
			//包括特效，文字等Panel信息
			UIPanel[] panels = go.GetComponentsInChildren<UIPanel>();
			
				for (int i = 0; i < panels.Length; i++)
				{	
					depth = MyTools.CalculateNextUIPanelDepth(go);
					panels[i].depth = depth;
					panels[i].sortingOrder = depth;
				}
		}
		return go;
	}
	
	public GameObject AddChild(GameObject parent, GameObject go, Vector3 pos)
	{
		var depth = 0;
		if (go != null && parent != null) {
			depth = MyTools.CalculateNextUIPanelDepth(parent);

			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = pos;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		
		if(go == null || go.GetComponent<GWindow>()!=null){
			return go;
		}

		GWindow gw = NGUITools.FindInParents<GWindow>(parent);
		UIPanel[] uipans = go.GetComponentsInChildren<UIPanel>();
		if(uipans.Length>0&&gw!=null){
			int index = 0;
			if(gw.winType==AuthorityObject.STYPE.FIXED)
				index=3500;
			else
				index=2900;

			for(int t=0;t<uipans.Length;t++){
				uipans[t].renderQueue = UIPanel.RenderQueue.StartAt;

				if(uipans[t].renderQueue==UIPanel.RenderQueue.Automatic){
					uipans[t].startingRenderQueue = 3500;
				}else{
					uipans[t].startingRenderQueue+=600;
				}
			}
		}
		return go;
	}
	
	public static int AdjustPanelsDepth(GameObject go, int adjustment)
	{
		UIPanel[] panels = go.GetComponentsInChildren<UIPanel>();
		int newDepth = 0;
		int min = System.Int32.MaxValue;
		for (int i = 1; i < panels.Length; ++i)
		{
			newDepth = panels[i].depth + adjustment;
			panels[i].depth = panels[i].depth + adjustment;
			panels[i].sortingOrder = panels[i].depth;

			if(min >= panels[i].depth){
				min = newDepth;
			}
		}
		return min;
	}
	
	public GameObject AddChildLocal(GameObject parent, string resName, Vector3 pos)
	{
		GameObject go = localLoad (resName, null) as GameObject;
		return AddChild (parent, go, pos);
	}

	public UnityEngine.Object localLoad(string name, System.Type type = null){
		UnityEngine.Object loadObjc = null;
		if(type==null){
			loadObjc = Resources.Load (name);
		}else{

			loadObjc = Resources.Load (name, type);
		}
		if(loadObjc==null){
			loadObjc = Resources.Load ("Img/none/none");
		}
		if(loadObjc is GameObject && type == null)
		{
			return UnityEngine.Object.Instantiate(loadObjc);
		}
		return loadObjc;
	}

	void resLoad(string resName, Type type, OnResLoaded call)
	{
		StartCoroutine (_resLoad (resName, type, call));
	}

	IEnumerator _resLoad(string resName, Type type, OnResLoaded call)
	{
		if (isEditorTest)
		{
			call(localLoad(resName, null));
			yield break;
		}

		string fullName = "Assets/Resources/" + resName;

		ResUnit res = null;
		string fullDicName = fullName + "_" + type;

		if(call.Target.ToString() == "null")
		{
			yield break;
		}
		if (mResDic.ContainsKey (fullDicName)) {
			res = mResDic [fullDicName];
				
			if (!mBundlsDic.ContainsKey (res.version)) // 资源包没有更新过
			{
				// 直接加载本地资源，此类资源一般为不需要修改的资源
				if(call.Target.ToString() == "null")
				{

					yield break;
				}
				call (localLoad (resName, null));
				yield break;
			}
				
			if (m_resLoading) {
				while(m_resLoading) {
					if(call.Target == null) {
						yield break;
					}
					yield return 1;
				}
				m_resLoading = true;
			}
			m_resLoading = true;
			var assetBundle = mBundlsDic [res.version];
			UnityEngine.Object asset = assetBundle.LoadAsset (fullName, type);
				
			m_resLoading = false;	
			if (call != null && call.Target.ToString() != "null") {
				if (asset is GameObject) {
					call (UnityEngine.Object.Instantiate (asset));
				} else {
					call (asset);
				}
			}

		} else {
			call (localLoad (resName, null)); // 未上报资源时读本地资源
			Debug.Log ("无法获取资源: " + fullDicName);
			Debug.LogWarning ("无法获取资源: " + fullDicName);
		}
	}
	

	
	public void GetSeasonId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Season/Season_" + _ID, typeof(GameObject), _Call);
	}
	public void GetSeasonInfo(OnResLoaded _Call)
	{
		resLoad ("Season/SeasonInfo", typeof(GameObject), _Call);
	}

	public void GetHeadPicId(string _ID, OnResLoaded _Call)
	{
		resLoad ("Img/head/" + _ID, typeof(Texture2D), _Call);
	}
	
	public void GetShaodowIconId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/shadowicon/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetActivityId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/activity/act_" + _ID, typeof(Texture2D), _Call);
	}

	public void GetTeamInfo(OnResLoaded _Call)
	{
		resLoad ("Team/TeamInfo", typeof(GameObject), _Call);
	}

	public void GetTeamTaskInfo(OnResLoaded _Call)
	{
		resLoad ("Team/TeamTaskInfo", typeof(GameObject), _Call);
	}

	public void GetHeadIconPicId(string _ID, OnResLoaded _Call)
	{
		resLoad ("Img/headicon/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetHeadKuang(string _ID, OnResLoaded _Call)
	{
		resLoad ("Img/kuang/kuang_" + _ID, typeof(Texture2D), _Call);
	}
	
	public void GetSnakeSkinDef(int _ID,OnResLoaded _Call)
	{
		resLoad ("Img/snakeskin/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetHeadId(int _ID, OnResLoaded _Call)
	{
		resLoad("PicHead/Head_" + _ID, typeof(GameObject), _Call);
	}
	public void GetTailId(int _ID, OnResLoaded _Call)
	{	
			resLoad("Tail/" + _ID, typeof(GameObject), _Call);
	}
	public void GetTailUIId(int _ID, OnResLoaded _Call)
	{	
			resLoad("TailUI/" + _ID, typeof(GameObject), _Call);
	}
	public void GetHeadUIId(int _ID, OnResLoaded _Call)
	{
		resLoad("PicHeadUI/HeadUI_" + _ID, typeof(GameObject), _Call);
	}
	public void GetSpineAtals(int _ID, OnResLoaded _Call)
	{
		resLoad("Spine/" + _ID + ".atlas", typeof(TextAsset), _Call);
	}
	public void GetSpineJson(int _ID, OnResLoaded _Call)
	{
		resLoad("Spine/" + _ID + ".skel", typeof(TextAsset), _Call);
	}
	public void GetSpineMaterial(int _ID, OnResLoaded _Call)
	{
		resLoad("Spine/" + _ID + "_Material", typeof(Material), _Call);
	}

	public void GetMaterial(string _ID, OnResLoaded _Call)
	{
		resLoad("Materials/" + _ID, typeof(Material), _Call);
	}
	
	public void GetItemId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/item/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetEquipPicId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/equip/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetBattleSpine(string _ID, OnResLoaded _Call)
	{
		resLoad ("Img/battle/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetEquipPicUIId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/equipui/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetSporePicId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/spore/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetTailPicId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/tail/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetSkillPicId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/skill/" + _ID, typeof(Texture2D), _Call);
	}

	public void GetFoodPicId(int _ID, OnResLoaded _Call)
	{
		resLoad ("Img/food/food_" + _ID, typeof(Texture2D), _Call);
	}
	public void GetSnakeFood(OnResLoaded _Call)
	{
		resLoad ("Img/food/snakeFood", typeof(Texture2D), _Call);
	}
	public void GetFoodSpriteId(int _ID, OnResLoaded _Call)
	{
		Sprite[] sprs = Resources.LoadAll<Sprite> ("Img/food/battlefood");
		Sprite currentSpr = null;
		for(int i = 0;i<sprs.Length;i++) {
			if(sprs[i].name == "food_" +_ID)
			{
				currentSpr = sprs[i];
				break;
			}
		}
		_Call (currentSpr);
	}
	
	public void GetEquipSpriteId(int _ID, OnResLoaded _Call)
	{
		Sprite[] sprs = Resources.LoadAll<Sprite> ("Img/equip/battleskill");
		Sprite currentSpr = null;
		for(int i = 0;i<sprs.Length;i++) {
			if(sprs[i].name == "equip_" +_ID)
			{
				currentSpr = sprs[i];
				break;
			}
		}
		_Call (currentSpr);
	}

	public void GetSkillSpriteId(int _ID, OnResLoaded _Call)
	{
		Sprite[] sprs = Resources.LoadAll<Sprite> ("Img/equip/battleskill");
		Sprite currentSpr = null;
		for(int i = 0;i<sprs.Length;i++) {
			if(sprs[i].name == "skill_" +_ID)
			{
				currentSpr = sprs[i];
				break;
			}
		}
		_Call (currentSpr);
	}

	public void GetCSV(string resName, OnResLoaded call)
	{
		resLoad ("CSV/" + resName, typeof (TextAsset), call);
	}

	private Dictionary<string,AudioClip> mBattleAudioDic = new Dictionary<string, AudioClip>();
	private Dictionary<string, AnimationClip> mAniClipDic = new Dictionary<string, AnimationClip>();
	public AudioClip getBattleEffectById(string id)
	{
        
		if (mBattleAudioDic.ContainsKey(id))
		{
			return mBattleAudioDic[id];
		}
		var _AudioClip = GetEffectSound(id);
		mBattleAudioDic[id] = _AudioClip;
		return mBattleAudioDic[id];
	}

	public void preLoadAudio()
	{
		mBattleAudioDic[AudioManager.audio_effect_plane] = GetEffectSound(AudioManager.audio_effect_plane);
		mBattleAudioDic[AudioManager.audio_effect_step] = GetEffectSound(AudioManager.audio_effect_step);
		mBattleAudioDic[AudioManager.audio_effect_airdrop] = GetEffectSound(AudioManager.audio_effect_airdrop);
		mBattleAudioDic[AudioManager.audio_effect_alert] = GetEffectSound(AudioManager.audio_effect_alert);
		mBattleAudioDic[AudioManager.audio_effect_gunpickup] = GetEffectSound(AudioManager.audio_effect_gunpickup);
		mBattleAudioDic[AudioManager.audio_effect_itempickup] = GetEffectSound(AudioManager.audio_effect_itempickup);
		mBattleAudioDic[AudioManager.audio_effect_jump] = GetEffectSound(AudioManager.audio_effect_jump);
		mBattleAudioDic[AudioManager.audio_effect_reload] = GetEffectSound(AudioManager.audio_effect_reload);
		mBattleAudioDic[AudioManager.audio_effect_blink] = GetEffectSound(AudioManager.audio_effect_blink);
		
		mBattleAudioDic["1"] = GetEffectSound("1");
		mBattleAudioDic["2"] = GetEffectSound("2");
		mBattleAudioDic["3"] = GetEffectSound("3");
		mBattleAudioDic["5"] = GetEffectSound("5");
		mBattleAudioDic["6"] = GetEffectSound("6");
	}

	public void clearBattleAudio()
	{
		mBattleAudioDic.Clear();
	}

	public AudioClip GetEffectSound(string id)
	{
		return this.localLoad ("SoundEffect/" + id, null) as AudioClip;
	}

	public AudioClip GetSound(int id)
	{
		return this.localLoad ("Sound/" + id, null) as AudioClip;
	}

	public AnimationClip getAnimClipByName(string name)
	{

		if (mAniClipDic.ContainsKey(name))
		{
			return mAniClipDic[name];
		}

		AnimationClip _clip = GetAniClip(name);

		mAniClipDic[name] = _clip;
		return mAniClipDic[name];
	}

	public void preLoadAnimClips(int mAvatarId)
	{
		var key1 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@quan_run";
		mAniClipDic[key1] = GetAniClip(key1);
		var key2 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@quan_idle_up";
		mAniClipDic[key2] = GetAniClip(key2);
		var key3 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@quan_shoot_up";
		mAniClipDic[key3] = GetAniClip(key3);
		var key4 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@m4_run";
		mAniClipDic[key4] = GetAniClip(key4);
		var key5 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@m4_idle_up";
		mAniClipDic[key5] = GetAniClip(key5);
		var key6 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@m4_shoot_up";
		mAniClipDic[key6] = GetAniClip(key6);
		var key7= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@m4_reload_up";
		mAniClipDic[key7] = GetAniClip(key7);
		var key8= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shotgun_run";
		mAniClipDic[key8] = GetAniClip(key8);
		var key9 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shotgun_idle_up";
		mAniClipDic[key9] = GetAniClip(key9);
		var key10 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shotgun_shoot_up";
		mAniClipDic[key10] = GetAniClip(key10);
		var key11= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shotgun_reload_up";
		mAniClipDic[key11] = GetAniClip(key11);
		var key12= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@ju_run";
		mAniClipDic[key12] = GetAniClip(key12);
		var key13 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@ju_idle_up";
		mAniClipDic[key13] = GetAniClip(key13);
		var key14 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@ju_shoot_up";
		mAniClipDic[key14] = GetAniClip(key14);
		var key15= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@ju_reload_up";
		mAniClipDic[key15] = GetAniClip(key15);
		var key16= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shouqiang_run";
		mAniClipDic[key16] = GetAniClip(key16);
		var key17 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shouqiang_idle_up";
		mAniClipDic[key17] = GetAniClip(key17);
		var key18 = "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shouqiang_shoot_up";
		mAniClipDic[key18] = GetAniClip(key18);
		var key19= "HeroFbm/" + mAvatarId + "/anim/" + mAvatarId + "@shouqiang_reload_up";
		mAniClipDic[key19] = GetAniClip(key19);
	}

	public void unloadAnimClips()
	{
		mAniClipDic.Clear();
	}


	private AnimationClip GetAniClip(string clipname)
	{
		return this.localLoad (clipname, typeof(AnimationClip)) as AnimationClip;
	}
	
	public void GetBg(string name, OnResLoaded call)
	{
		resLoad ("Img/bg/" + name, typeof(Texture2D), call);
	}

	public void GetCountry(string name, OnResLoaded call)
	{
		resLoad ("Img/countrys/" + name, typeof(Texture2D), call);
	}

	public void GetUIFx(string name, OnResLoaded call)
	{
		resLoad ("Fx/ui_fx_/" + name, typeof(GameObject), call);
	}

	public void GetHero(string id, OnResLoaded call)
	{
		resLoad("HeroFbm/" + id, typeof(GameObject), call);
	}
	
	public void GetWeapon(string id, OnResLoaded call)
	{
		resLoad("WeaponFbm/" + id, typeof(GameObject), call);
	}

	public void GetEquip(int id, OnResLoaded call)
	{
		resLoad("EquipItem/EquipItem_" + id, typeof(GameObject), call);
	}

	public void GetEquipWeapon(int id, OnResLoaded call)
	{
		resLoad("EquipItem/WeaponItem_" + id, typeof(GameObject), call);
	}

	public void GetEquipAid(OnResLoaded call)
	{
		resLoad("EquipItem/AidItem", typeof(GameObject), call);
	}

	public void GetEquipChest(OnResLoaded call)
	{
		resLoad("EquipItem/EquipChestItem", typeof(GameObject), call);
	}

	public void GetEquipWuzi(OnResLoaded call)
	{
		resLoad("EquipItem/WuziItem", typeof(GameObject), call);
	}

	public void GetTerrain( OnResLoaded call)
	{
		resLoad("Terrain/Terrain_1", typeof(GameObject), call);
	}

	public void GetEvent(string prefab_name, OnResLoaded call)
	{
		resLoad("Event/" + prefab_name, typeof(GameObject), call);
	}

	public void GetLightData(string scene, OnResLoaded call)
	{
		resLoad(scene + "/LightingData", typeof(GameObject), call);
	}

	public void UnloadUnusedAssets()
	{
		Resources.UnloadUnusedAssets ();
	}

	public void UnloadAll()
	{
		this.UnloadUnusedAssets ();
		foreach(AssetBundle bundle in mBundlsDic.Values)
		{
			bundle.Unload(true);
		}
	}

}
