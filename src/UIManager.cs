/*
 * Manages NGUI windows of four kinds: one current main window, popups, sys popups and a single
 * tip, each kept in its own collection. Main windows are cached by name, with creation order in
 * m_WinNameQueue, and the oldest is destroyed once more than five exist unless it sits in
 * mHiddingWinDic. Opening a window registers its GWindow with the facade when it is an
 * INoticeResponder, and closing with clearing removes it. Each main window change also refreshes
 * the background, navigation bar and music from mCurrentWin. Common.isOpenPopwin and
 * Common.isOpenSysPop mirror whether the popup dictionaries are non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public const int rq_popup = 3500;

	public const int rq_ui = 2900;

	/// <summary>
	/// Same value as the depth and sorting order set literally for both network modals.
	/// </summary>
	public const int pdeep_netmodal = 200;

	/// <summary>
	/// Same value as the literal tip depth and sorting order in ShowTips.
	/// </summary>
	public const int deep_tips = 4000;

	/// <summary>
	/// Same value as the start of mCSysAlertDepth and its reset when the last sys popup closes.
	/// </summary>
	public const float deep_sysalert = -550f;

	/// <summary>
	/// Same value as the floor in OpenSysPopupWin: a sys popup panel depth at or below it becomes
	/// 1601.
	/// </summary>
	public const int zdeep_sysPopup = 1600;

	public UIRoot uiRoot;

	public Camera mCamera;

	public CameraFollow mBattleCamera;

	public GameObject uiLayer;

	public GameObject showLayer;

	public GameObject horn_layer;

	public GameObject sysTopLayer;

	public GameObject mBattleRoot;

	public GameObject m_battle_item_layer;

	public GameObject m_battle_bullet_layer;

	public GameObject m_battle_blink_layer;

	/// <summary>
	/// Set in Awake from the x scale of uiRoot.
	/// </summary>
	public float mBattleRootScale;

	public float screenDistance;

	/// <summary>
	/// Half the screen size, measured in units where the screen height is 640; set in Awake.
	/// </summary>
	public int screen_w_half;

	public int screen_h_half;

	private GameObject mCurrentWin;

	private GameObject mCurrentTip;

	private GameObject mPreLoadWin;

	private GameObject mMainBg;

	/// <summary>
	/// The eviction check in OpenWin uses the literal 5, the same value.
	/// </summary>
	private const int MAXOPENWIN = 5;

	private GameObject mNavigationWin;

	private GameObject mHornInfo;

	private int mNetModalNum;

	private GameObject mNetModal;

	private GameObject mHttpNetModal;

	/// <summary>
	/// Running collider depth for sys popups: it drops with each one opened and returns to -550
	/// when none are left.
	/// </summary>
	private float mCSysAlertDepth = -550f;

	/// <summary>
	/// Main windows by name; m_WinNameQueue holds the same names in creation order for eviction.
	/// </summary>
	private Dictionary<string, GameObject> mWinDic = new Dictionary<string, GameObject>();

	private Queue<string> m_WinNameQueue = new Queue<string>();

	/// <summary>
	/// Windows closed with isClear false; they stay cached and are skipped by eviction until they
	/// are switched to again.
	/// </summary>
	private Dictionary<string, GameObject> mHiddingWinDic = new Dictionary<string, GameObject>();

	private Dictionary<string, GameObject> mPopUpWinDic = new Dictionary<string, GameObject>();

	private Dictionary<string, GameObject> mTipsDic = new Dictionary<string, GameObject>();

	private Dictionary<string, GWindow> mSysPopupWinDic = new Dictionary<string, GWindow>();

	/// <summary>
	/// Name of the window that was current before the last switch, or the main UI path when there
	/// was none; winBack leaves it unchanged.
	/// </summary>
	public string LastWinName = string.Empty;

	/// <summary>
	/// Queued popups; ActivityModel.onTopShowTip dequeues and opens one per notice.
	/// </summary>
	public Queue<Hashtable> gwinListShows = new Queue<Hashtable>();

	public float screenpx = 1.5f;

	/// <summary>
	/// Last background name requested; a name equal to it is not loaded again.
	/// </summary>
	private string mPreBgName = string.Empty;

	/// <summary>
	/// Start scale of popInTween.
	/// </summary>
	private Vector3 popTs = new Vector3(0.8f, 0.8f, 0.8f);

	private Vector3 popTp = new Vector3(0f, 100f, 0f);

	/// <summary>
	/// Computes screen metrics from the current resolution. For 1280x720: screenpx is 1.778 and
	/// scale is 1.125. That gives screen_w_half (int)(1280/1.125/2) = 568, screen_h_half 320 and
	/// screenDistance about 652.
	/// </summary>
	private void Awake()
	{
		mCamera = NGUITools.FindCameraForLayer(uiLayer.layer);
		mBattleRootScale = uiRoot.transform.localScale.x;
		screenpx = (float)Screen.width * 1f / (float)Screen.height;
		float scale = (float)Screen.height * 1f / 640f;
		screen_w_half = (int)((float)Screen.width / scale / 2f);
		screen_h_half = (int)((float)Screen.height / scale / 2f);
		screenDistance = Vector2.Distance(new Vector2(0f, 0f), new Vector2(screen_w_half, screen_h_half));
	}

	public void ChangeMainBg()
	{
		// The background is created once under uiLayer and then reused.
		if (mMainBg == null)
		{
			mMainBg = Common.res.AddChildLocal(uiLayer, "UI/Common/MainBg");
		}
		_changeMainBg();
	}

	public string getCurWinName()
	{
		string curWinName = string.Empty;
		if (mCurrentWin != null)
		{
			GWindow component = mCurrentWin.GetComponent<GWindow>();
			if (component != null)
			{
				curWinName = component.winName;
			}
		}
		return curWinName;
	}

	/// <summary>
	/// Picks the background from the current window name. With no current GWindow it uses bg_main
	/// and shows the content and version labels, which stay hidden while any window is current;
	/// BattleWin maps to an empty name.
	/// </summary>
	private void _changeMainBg()
	{
		string curWinName = string.Empty;
		string bgName = "bg_main";
		bool active = false;
		if (mCurrentWin != null && mCurrentWin.GetComponent<GWindow>() != null)
		{
			GWindow component = mCurrentWin.GetComponent<GWindow>();
			curWinName = component.winName;
			switch (curWinName)
			{
			case "UI/Main/LoginWin":
				bgName = "bg_01";
				break;
			case "UI/Store/StoreUIWin":
				bgName = "bg_03";
				break;
			case "UI/Battle/SwitchSceneLoading":
				bgName = "bg_02";
				break;
			case "UI/Battle/BattleWin":
				bgName = string.Empty;
				break;
			default:
				bgName = "bg_main";
				break;
			}
		}
		else
		{
			active = true;
		}
		if (bgName != mPreBgName)
		{
			// Loads only when the name changes. mPreBgName is set right after the request, so a
			// repeat call with the same name requests nothing.
			Common.res.GetBg(bgName, delegate(UnityEngine.Object asset)
			{
				mMainBg.GetComponentInChildren<UITexture>().mainTexture = asset as Texture;
				float scale = 1f;
				float designRatio = 1.775f;
				// Scales the texture up by its mismatch with the 1.775 design ratio, so the scale
				// is never below 1. For example, 2400x1080 gives 2.222/1.775 ≈ 1.25, and 1024x768
				// gives 1.775/1.333 ≈ 1.33.
				scale = ((!((float)Screen.width * 1f / (float)Screen.height < designRatio)) ? ((float)Screen.width * 1f / (float)Screen.height / designRatio) : (designRatio / ((float)Screen.width * 1f / (float)Screen.height)));
				mMainBg.transform.localScale = new Vector3(scale, scale, scale);
			});
			mPreBgName = bgName;
		}
		if (mMainBg != null)
		{
			mMainBg.transform.Find("txt_content").gameObject.SetActive(active);
			mMainBg.transform.Find("txt_ver").GetComponent<UILabel>().text = "ver:" + ClientInfo.Instance.version;
			mMainBg.transform.Find("txt_ver").gameObject.SetActive(active);
		}
	}

	/// <summary>
	/// Does nothing when the target is cached and already current, unless isReloadCurrentWin is
	/// set. isClear decides whether the old window is kept hidden for later or is sent OnHide and
	/// unregistered.
	/// </summary>
	public void SwitchWin(string winName, object showData = null, bool isClear = true, bool isReloadCurrentWin = false)
	{
		if (mWinDic.ContainsKey(winName) && mWinDic[winName] == mCurrentWin && !isReloadCurrentWin)
		{
			return;
		}
		switchWin(winName, showData, isClear);
	}

	private void switchWin(string winName, object showData, bool isClear)
	{
		// Taking the target out of the hidden set makes it evictable again and lets
		// CloseCurrentWin add it later without a duplicate key.
		if (mHiddingWinDic.ContainsKey(winName))
		{
			mHiddingWinDic.Remove(winName);
		}
		string preWinName = string.Empty;
		if (mCurrentWin != null)
		{
			// The previous name is read before CloseCurrentWin sets mCurrentWin to null.
			preWinName = mCurrentWin.GetComponent<GWindow>().winName;
		}
		CloseCurrentWin(isClear);
		if ("UI/Battle/BattleWin" == winName)
		{
			// Before the battle window opens, every cached window that is not hidden is destroyed,
			// the battle window included, so it is created fresh.
			clearMainUIInBattle();
		}
		OpenWin(winName, true);
		mCurrentWin.SetActive(true);
		// The new window remembers where it came from; winBack reopens that name.
		mCurrentWin.GetComponent<GWindow>().preWin = preWinName;
		if (preWinName == string.Empty)
		{
			string lastWinName = "UI/Main/MainUIWin";
			LastWinName = lastWinName;
		}
		else
		{
			LastWinName = preWinName;
		}
		if (showData != null)
		{
			mCurrentWin.GetComponent<GWindow>().OnShow(showData);
		}
		else
		{
			mCurrentWin.GetComponent<GWindow>().OnShow(null);
		}
	}

	/// <summary>
	/// Sets mCurrentWin from the cache or by creating the window. When the queue passes five, the
	/// oldest name is dequeued: if it is hidden, it goes back to the end and nothing is destroyed
	/// this time, so the cache can hold more than five. Otherwise that window is destroyed.
	/// Example: with queue A,B,C,D,E and A hidden, opening F gives B,C,D,E,F,A.
	/// </summary>
	private void OpenWin(string winName, bool isRegistFacade)
	{
		GWindow gWindow = null;
		if (mWinDic.ContainsKey(winName))
		{
			mCurrentWin = mWinDic[winName];
			gWindow = mCurrentWin.GetComponent<GWindow>();
		}
		else
		{
			mCurrentWin = Common.res.AddChildLocal(uiLayer, winName);
			gWindow = mCurrentWin.GetComponent<GWindow>();
			if (gWindow == null)
			{
				Debug.LogError("窗口:" + winName + "没有挂载对应的GWindow脚本");
			}
			gWindow.winName = winName;
			m_WinNameQueue.Enqueue(winName);
			mWinDic.Add(winName, mCurrentWin);
			if (m_WinNameQueue.Count > 5)
			{
				string oldestWinName = m_WinNameQueue.Dequeue();
				if (mHiddingWinDic.ContainsKey(oldestWinName))
				{
					m_WinNameQueue.Enqueue(oldestWinName);
				}
				else
				{
					GameObject oldestWin = mWinDic[oldestWinName];
					mWinDic.Remove(oldestWinName);
					MyTools.Destroy(oldestWin);
					Resources.UnloadUnusedAssets();
				}
			}
		}
		// Registration happens on every open, whether the window is cached or new.
		if (gWindow is Game.FrameWork.Interfaces.INoticeResponder && isRegistFacade)
		{
			Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
		}
		// These three calls read mCurrentWin, so they must follow its assignment.
		ChangeMainBg();
		showMainUI();
		OpenWindowNeedToDO();
	}

	/// <summary>
	/// Battle and loading windows stop the music; other windows call PlayBGM(1001) only when both
	/// Common flags allow it.
	/// </summary>
	public void OpenWindowNeedToDO()
	{
		GWindow component = mCurrentWin.GetComponent<GWindow>();
		if (component.winName == "UI/Battle/BattleWin" || component.winName == "UI/Battle/SwitchSceneLoading")
		{
			Common.audio.StopBGM();
		}
		else if (Common.isOpenMainBgSound && Common.audio.isPlayMainBGM)
		{
			Common.audio.PlayBGM(1001);
		}
		else
		{
			Common.audio.StopBGM();
		}
	}

	/// <summary>
	/// With isClear, the window gets OnHide and leaves the facade. Without it, the window stays
	/// registered and is added to mHiddingWinDic, whose Add throws if that name is already there.
	/// Either way mCurrentWin becomes null.
	/// </summary>
	public void CloseCurrentWin(bool isClear)
	{
		if (mCurrentWin != null)
		{
			GWindow component = mCurrentWin.GetComponent<GWindow>();
			mCurrentWin.SetActive(false);
			if (isClear)
			{
				component.OnHide();
			}
			else
			{
				mHiddingWinDic.Add(component.winName, mCurrentWin);
			}
			if (component is Game.FrameWork.Interfaces.INoticeResponder && isClear)
			{
				Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
			}
			mCurrentWin = null;
		}
	}

	/// <summary>
	/// A popup that is already open is returned as is, without OnShow or depth changes. Otherwise
	/// it gets the next panel depth above parent, render queue 4100 plus that depth, and the same
	/// sorting order; a depth of 12 gives startingRenderQueue 4112 and sortingOrder 12.
	/// </summary>
	public GameObject OpenPopUpWindow(string winName, GameObject parent, object showData = null, bool needAddModal = true)
	{
		if (mPopUpWinDic.ContainsKey(winName))
		{
			return mPopUpWinDic[winName];
		}
		int panelDepth = MyTools.CalculateNextUIPanelDepth(parent);
		GWindow gWindow = null;
		if (mPopUpWinDic.ContainsKey(winName))
		{
			gWindow = mPopUpWinDic[winName].GetComponent<GWindow>();
		}
		else
		{
			gWindow = Common.res.AddChildLocal(parent, winName).GetComponent<GWindow>();
		}
		gWindow.winType = GWindow.GWinType.Popup;
		gWindow.winName = winName;
		if (gWindow == null)
		{
			throw new Exception("window (" + winName + ") must have component Gwindow on it!!");
		}
		if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
		{
			Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
		}
		UIPanel component = gWindow.GetComponent<UIPanel>();
		if (component == null)
		{
			throw new Exception("window (" + winName + ") must have component UIPanel on it!!");
		}
		component.depth = panelDepth;
		MyTools.AdjustPanelsDepth(component.gameObject, panelDepth);
		float colliderDepth = MyTools.CalculateNextColliderDepth(component.gameObject);
		// The modal child already exists when AdjustColliderDepth runs on the window.
		if (needAddModal)
		{
			AddModal(component.gameObject, colliderDepth);
		}
		colliderDepth--;
		component.renderQueue = UIPanel.RenderQueue.StartAt;
		component.startingRenderQueue = 4100 + panelDepth;
		component.sortingOrder = panelDepth;
		MyTools.AdjustColliderDepth(component.gameObject, colliderDepth);
		mPopUpWinDic.Add(gWindow.winName, gWindow.gameObject);
		gWindow.OnShow(showData);
		if (mPopUpWinDic.Count <= 0)
		{
			Common.isOpenPopwin = false;
		}
		else
		{
			Common.isOpenPopwin = true;
		}
		return gWindow.gameObject;
	}

	/// <summary>
	/// Scales the window from popTs to one over 0.3 seconds with BounceIn.
	/// </summary>
	private void popInTween(GWindow gwin)
	{
		TweenScale tweenScale = TweenScale.Begin(gwin.gameObject, 0.3f, Vector3.one);
		tweenScale.from = popTs;
		tweenScale.method = UITweener.Method.BounceIn;
	}

	/// <summary>
	/// Same as the overload above, with uiLayer as the parent.
	/// </summary>
	public GameObject OpenPopUpWindow(string winName, object showData = null, bool needAddModal = true)
	{
		return OpenPopUpWindow(winName, uiLayer, showData, needAddModal);
	}

	/// <summary>
	/// Unknown names are ignored.
	/// </summary>
	public void ClosePopUpWinByName(string winName)
	{
		if (mPopUpWinDic.ContainsKey(winName))
		{
			ClosePopUpWin(mPopUpWinDic[winName]);
		}
	}

	/// <summary>
	/// Only a window registered under its winName is hidden, unregistered and destroyed; the flag
	/// is recomputed in either case.
	/// </summary>
	public void ClosePopUpWin(GameObject go)
	{
		GWindow component = go.GetComponent<GWindow>();
		if (mPopUpWinDic.ContainsKey(component.winName))
		{
			mPopUpWinDic.Remove(component.winName);
			component.OnHide();
			if (component is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
			}
			MyTools.Destroy(go);
		}
		if (mPopUpWinDic.Count <= 0)
		{
			Common.isOpenPopwin = false;
		}
		else
		{
			Common.isOpenPopwin = true;
		}
	}

	public void CloseAllPopUpWin()
	{
		// The dictionary is cleared after the loop, not inside it, since changing it while
		// enumerating would throw.
		foreach (GameObject value in mPopUpWinDic.Values)
		{
			GWindow component = value.GetComponent<GWindow>();
			component.OnHide();
			if (component is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
			}
			MyTools.Destroy(value);
		}
		mPopUpWinDic.Clear();
		Common.isOpenPopwin = false;
	}

	/// <summary>
	/// The navigation bar is shown for every window except battle, login and loading; it is created
	/// and registered once and sent OnShow on each open. For those three windows it gets OnHide and
	/// is deactivated but stays registered. The horn item is created once on horn_layer, whatever
	/// the window.
	/// </summary>
	private void showMainUI()
	{
		GWindow gWindow = mCurrentWin.GetComponent<GWindow>();
		GWindow navigationWin = null;
		if (gWindow.winName != "UI/Battle/BattleWin" && gWindow.winName != "UI/Main/LoginWin" && gWindow.winName != "UI/Battle/SwitchSceneLoading")
		{
			if (mNavigationWin == null)
			{
				mNavigationWin = Common.res.AddChildLocal(uiLayer, "UI/Common/NavigationWin");
				navigationWin = mNavigationWin.GetComponent<GWindow>();
				if (navigationWin is Game.FrameWork.Interfaces.INoticeResponder)
				{
					Common.facade.RegisterResponder(navigationWin as Game.FrameWork.Interfaces.INoticeResponder);
				}
				navigationWin.OnShow(null);
			}
			else
			{
				navigationWin = mNavigationWin.GetComponent<GWindow>();
				navigationWin.OnShow(null);
			}
			mNavigationWin.SetActive(true);
		}
		else if (mNavigationWin != null)
		{
			navigationWin = mNavigationWin.GetComponent<GWindow>();
			navigationWin.OnHide();
			mNavigationWin.SetActive(false);
		}
		if (mHornInfo == null)
		{
			mHornInfo = Common.res.AddChildLocal(horn_layer, "UI/Common/HornInfoItem");
			GWindow hornWin = mHornInfo.GetComponent<GWindow>();
			if (hornWin is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RegisterResponder(hornWin as Game.FrameWork.Interfaces.INoticeResponder);
			}
			hornWin.OnShow(null);
		}
	}

	private void AddModal(GameObject parent, float colliderDepth)
	{
		Common.res.AddChildLocal(parent, "UI/Common/Modal");
	}

	/// <summary>
	/// The modal is created once. It is registered, activated and sent OnShow only when isHidden is
	/// set, so repeat calls just reset the depth and sorting order to 200.
	/// </summary>
	public void ShowNetWorkModal(int type)
	{
		if (mNetModal == null)
		{
			mNetModal = Common.res.AddChildLocal(uiLayer, "UI/Common/NetModal");
		}
		UIPanel panel = mNetModal.GetComponent<UIPanel>();
		GWindow gWindow = mNetModal.GetComponent<GWindow>();
		if (gWindow.isHidden)
		{
			if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
			}
			mNetModal.SetActive(true);
			gWindow.OnShow(type);
			gWindow.isHidden = false;
		}
		panel.depth = 200;
		panel.sortingOrder = 200;
	}

	public void HideNetWorkModal()
	{
		// Needs a prior ShowNetWorkModal, since mNetModal is created there.
		GWindow component = mNetModal.GetComponent<GWindow>();
		if (component is Game.FrameWork.Interfaces.INoticeResponder)
		{
			Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
		}
		component.isHidden = true;
		component.OnHide();
		component.gameObject.SetActive(false);
	}

	/// <summary>
	/// Same flow as ShowNetWorkModal, with NetModalWin.net_type_mm as the show data.
	/// </summary>
	public void ShowHttpNetWorkModal()
	{
		if (mHttpNetModal == null)
		{
			mHttpNetModal = Common.res.AddChildLocal(uiLayer, "UI/Common/HttpNetModal");
		}
		UIPanel panel = mHttpNetModal.GetComponent<UIPanel>();
		GWindow gWindow = mHttpNetModal.GetComponent<GWindow>();
		if (gWindow.isHidden)
		{
			if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
			}
			mHttpNetModal.SetActive(true);
			gWindow.OnShow(NetModalWin.net_type_mm);
			gWindow.isHidden = false;
		}
		panel.depth = 200;
		panel.sortingOrder = 200;
	}

	public void HideHttpNetWorkModal()
	{
		// Needs a prior ShowHttpNetWorkModal, since mHttpNetModal is created there.
		GWindow component = mHttpNetModal.GetComponent<GWindow>();
		if (component is Game.FrameWork.Interfaces.INoticeResponder)
		{
			Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
		}
		component.isHidden = true;
		component.OnHide();
		component.gameObject.SetActive(false);
	}

	public void WinBack(object showData = null)
	{
		// Needs a current window.
		winBack(mCurrentWin, showData);
	}

	/// <summary>
	/// Returns to the window named in the current one's preWin. The current window is closed with
	/// clearing, and the previous one is reopened from the cache or recreated; its own preWin and
	/// LastWinName are not changed.
	/// </summary>
	private void winBack(GameObject win, object showData)
	{
		GWindow component = win.GetComponent<GWindow>();
		if (component == null)
		{
			throw new Exception("当前窗口不是Gwindow");
		}
		string preWin = component.preWin;
		if (component.preWin == string.Empty)
		{
			Debug.LogError("无法找到前置窗口");
		}
		if (mHiddingWinDic.ContainsKey(preWin))
		{
			mHiddingWinDic.Remove(preWin);
		}
		CloseCurrentWin(true);
		OpenWin(preWin, true);
		mCurrentWin.SetActive(true);
		mCurrentWin.GetComponent<GWindow>().OnShow(showData);
	}

	/// <summary>
	/// Only one tip exists at a time: the current one is destroyed first, and the new one gets
	/// depth and sorting order 4000.
	/// </summary>
	public void ShowTips(string tipsName, object showData = null)
	{
		CloseTips();
		GWindow gWindow = null;
		if (mTipsDic.ContainsKey(tipsName))
		{
			mCurrentTip = mTipsDic[tipsName];
		}
		else
		{
			mCurrentTip = Common.res.AddChildLocal(showLayer, tipsName);
		}
		gWindow = mCurrentTip.GetComponent<GWindow>();
		if (gWindow == null)
		{
			throw new Exception("tip (" + tipsName + ") must have component Gwindow on it!!");
		}
		if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
		{
			Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
		}
		UIPanel component = gWindow.GetComponent<UIPanel>();
		if (component == null)
		{
			throw new Exception("tip (" + tipsName + ") must have component UIPanel on it!!");
		}
		component.depth = 4000;
		component.sortingOrder = 4000;
		gWindow.OnShow(showData);
		mCurrentTip.SetActive(true);
	}

	/// <summary>
	/// The tip is destroyed, not hidden, so the next ShowTips creates it again.
	/// </summary>
	public void CloseTips()
	{
		if (mCurrentTip != null)
		{
			GWindow component = mCurrentTip.GetComponent<GWindow>();
			component.OnHide();
			if (component is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RemoveResponder(component as Game.FrameWork.Interfaces.INoticeResponder);
			}
			MyTools.Destroy(mCurrentTip);
			mCurrentTip = null;
		}
	}

	public void ShowPreLoadWin()
	{
		// Each call creates a new preload window; HidePreLoadWin destroys the one stored last.
		mPreLoadWin = Common.res.AddChildLocal(uiLayer, "UI/Common/PreLoadWin");
		ChangeMainBg();
	}

	public void HidePreLoadWin()
	{
		UnityEngine.Object.Destroy(mPreLoadWin);
	}

	/// <summary>
	/// Needs the preload window to exist.
	/// </summary>
	public UILabel PreLoadInfo
	{
		get
		{
			return mPreLoadWin.GetComponent<PreLoadWin>().m_txt_info;
		}
	}

	/// <summary>
	/// A name that is already open is ignored. Each sys popup lowers the running collider depth by
	/// two before AdjustColliderDepth, whose result becomes the new running value. Panel depth is
	/// at least 1601: a parent next depth of 900 becomes 1601 while 1700 stays, and the value after
	/// AdjustDepth becomes the sorting order.
	/// </summary>
	public void OpenSysPopupWin(string winName, GameObject parent, object data, int zdeep = 0, bool needAddModal = true)
	{
		if (mSysPopupWinDic.ContainsKey(winName))
		{
			return;
		}
		GWindow gWindow = Common.res.AddChildLocal(parent, winName).GetComponent<GWindow>();
		gWindow.winName = winName;
		if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
		{
			Common.facade.RegisterResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
		}
		mCSysAlertDepth--;
		mCSysAlertDepth--;
		float colliderDepth = mCSysAlertDepth;
		mCSysAlertDepth = MyTools.AdjustColliderDepth(gWindow.gameObject, colliderDepth);
		if (needAddModal)
		{
			AddModal(gWindow.gameObject, mCSysAlertDepth);
		}
		int panelDepth = MyTools.CalculateNextUIPanelDepth(parent);
		if (panelDepth <= 1600)
		{
			panelDepth = 1601;
		}
		NGUITools.AdjustDepth(gWindow.gameObject, ref panelDepth);
		gWindow.GetComponent<UIPanel>().sortingOrder = panelDepth;
		mSysPopupWinDic.Add(winName, gWindow);
		gWindow.OnShow(data);
		if (mSysPopupWinDic.Count <= 0)
		{
			Common.isOpenSysPop = false;
		}
		else
		{
			Common.isOpenSysPop = true;
		}
	}

	/// <summary>
	/// Closing the last sys popup resets the running collider depth; an unknown name only
	/// recomputes the flag.
	/// </summary>
	public void CloseSysPopupWin(string winName)
	{
		if (mSysPopupWinDic.ContainsKey(winName))
		{
			GWindow gWindow = mSysPopupWinDic[winName];
			if (gWindow is Game.FrameWork.Interfaces.INoticeResponder)
			{
				Common.facade.RemoveResponder(gWindow as Game.FrameWork.Interfaces.INoticeResponder);
			}
			mSysPopupWinDic.Remove(winName);
			gWindow.OnHide();
			UnityEngine.Object.Destroy(gWindow.gameObject);
			if (mSysPopupWinDic.Count == 0)
			{
				mCSysAlertDepth = -550f;
			}
		}
		if (mSysPopupWinDic.Count <= 0)
		{
			Common.isOpenSysPop = false;
		}
		else
		{
			Common.isOpenSysPop = true;
		}
	}

	public bool IsSysPopupWinOpen(string winName)
	{
		return mSysPopupWinDic.ContainsKey(winName);
	}

	/// <summary>
	/// Makes one pass over the queue's current count. Hidden names go back to the end in their
	/// order, and every other window is destroyed and dropped from mWinDic. Example: A,B,C with B
	/// hidden leaves B.
	/// </summary>
	private void clearMainUIInBattle()
	{
		int remaining = m_WinNameQueue.Count;
		while (remaining-- > 0)
		{
			string queuedWinName = m_WinNameQueue.Dequeue();
			if (mHiddingWinDic.ContainsKey(queuedWinName))
			{
				m_WinNameQueue.Enqueue(queuedWinName);
				continue;
			}
			GameObject queuedWin = mWinDic[queuedWinName];
			mWinDic.Remove(queuedWinName);
			MyTools.Destroy(queuedWin);
			Resources.UnloadUnusedAssets();
		}
	}
}
