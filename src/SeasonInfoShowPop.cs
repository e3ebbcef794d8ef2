/*
 * Browses season entries starting from a given duanwei. OnShow stores the starting duanwei and
 * jifen, and the left and right buttons move curShowduanwei between the start and two steps above
 * it, each press calling updateInfo. updateInfo reads entry curShowduanwei+1 as the target score,
 * enables or disables both buttons, loads the shown entry's icon and rank text, and marks the
 * starting entry. OnHide zeroes the state.
 */
using System;
using System.Collections;
using Game.FrameWork.Interfaces;
public class SeasonInfoShowPop : GWindow
{
	public UnityEngine.GameObject m_duan_layer;
	public UnityEngine.GameObject m_btn_left;
	public UnityEngine.GameObject m_btn_right;
	public UISlider m_slider_jifen;
	public UILabel m_txt_jifen;
	public UnityEngine.GameObject m_s_close;
	public UnityEngine.GameObject m_btn_info;
	public UILabel m_txt_duanwei;
	public UnityEngine.GameObject m_go_cur;
	int curShowduanwei=0;//设置当前显示的段位
	int initShowDuanwei=0;//设置初始显示段位
	int initShowJifen=0;//设置初始显示积分
	private void Awake(){
		UIEventListener.Get(m_btn_info).onClick=onInfoClick;
		UIEventListener.Get(m_btn_left).onClick=onLeftClick;
		UIEventListener.Get(m_btn_right).onClick=onRightClick;
		UIEventListener.Get(m_s_close).onClick=onCloseClick;}

	private void onCloseClick (UnityEngine.GameObject go)
	{
		Common.ui.ClosePopUpWinByName (winName);
	}

	private void onLeftClick (UnityEngine.GameObject go)
	{
		// The shown duanwei never drops below the starting one.
		if (curShowduanwei > initShowDuanwei) {
			curShowduanwei-=1;
		} 
		updateInfo ();
	}

	private void onRightClick (UnityEngine.GameObject go)
	{
		int curscore=0;
		// This looks up the entry after the starting duanwei, not the shown one; if there is none,
		// curscore is -1 and no step is taken.
		if (StaticDataModel.mStaticSeasonDic.ContainsKey (initShowDuanwei + 1)) {
			curscore = StaticDataModel.mStaticSeasonDic [initShowDuanwei + 1].score;
		}else {
			curscore = -1;
		}
		// Example: starting at 3, presses move to 4 and then 5; at 5 the difference is 2, so
		// further presses only refresh.
		if (curShowduanwei - initShowDuanwei < 2 && curscore != -1) {
			curShowduanwei+=1;
		}
		updateInfo ();
	}

	private void onInfoClick (UnityEngine.GameObject go)
	{
	}

	public override void OnShow (object data=null)
	{
		if (data != null) {
			Hashtable temp=data as Hashtable;
			curShowduanwei=int.Parse(temp["duanwei"].ToString());
			initShowDuanwei=int.Parse(temp["duanwei"].ToString());
			initShowJifen=int.Parse(temp["jifen"].ToString());
			updateInfo();
		}
	}

	private void updateInfo(){
		int maxscore = 0;
		// With no next entry, maxscore is -1 and the top has been reached: the right button is
		// disabled and the score shows alone with a full slider.
		if (StaticDataModel.mStaticSeasonDic.ContainsKey (curShowduanwei + 1)) {
			maxscore = StaticDataModel.mStaticSeasonDic [curShowduanwei + 1].score;
		} else {
			maxscore = -1;
		}

		if (curShowduanwei <= initShowDuanwei) {
			m_btn_left.GetComponent<UIButton>().isEnabled=false;
		} else {
			m_btn_left.GetComponent<UIButton>().isEnabled=true;
		}

		if (curShowduanwei - initShowDuanwei >= 2 || maxscore == -1) {
			m_btn_right.GetComponent<UIButton>().isEnabled=false;
		} else {
			m_btn_right.GetComponent<UIButton>().isEnabled=true;
		}
		if(StaticDataModel.mStaticSeasonDic.ContainsKey(curShowduanwei)){
			SeasonStaticVO temp=StaticDataModel.mStaticSeasonDic[curShowduanwei];
			MyTools.DestroyChildren(m_duan_layer.gameObject);
			Common.res.GetSeasonId (temp.icon, delegate(UnityEngine.Object asset) {
				UnityEngine.GameObject go = asset as UnityEngine.GameObject;
				Common.res.AddChildNotWindows(m_duan_layer,go);
			});
			if(maxscore != -1){
				// Jifen stays the starting score and is compared with the shown entry's next
				// threshold; for example, 120 against 200 gives "120/200" and 0.6.
				m_txt_jifen.text=initShowJifen+"/"+maxscore;
				m_slider_jifen.value=(initShowJifen*1.0f)/maxscore;
			}else{
				m_txt_jifen.text=initShowJifen.ToString();
				m_slider_jifen.value=1.0f;
			}
			m_txt_duanwei.text=temp.rank;
		}
		m_go_cur.SetActive (curShowduanwei == initShowDuanwei);
	}

	public override void OnHide ()
	{
		curShowduanwei = 0;
		initShowJifen = 0;
		initShowDuanwei = 0;
		MyTools.DestroyChildren(m_duan_layer.gameObject);
	}
}
