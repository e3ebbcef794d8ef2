/*
 * Shows the description for one season entry. OnShow parses the data as an integer key into
 * StaticDataModel.mStaticSeasonDic; when the key exists it fills the label, clears m_info_layer
 * and adds a season-info asset to it once loading finishes. Both close buttons close the popup by
 * name, and OnHide resets the key and empties the layer.
 */
using System;
using Game.FrameWork.Interfaces;
public class SeasonInfoPop : GWindow
{
	public UnityEngine.GameObject m_btn_close;
	public UnityEngine.GameObject m_btn_top_close;
	public UnityEngine.GameObject m_info_layer;
	public UILabel m_txt_cur_info;
	int curduanwei=0;

	private void Awake(){
		UIEventListener.Get(m_btn_close).onClick=onCloseClick;
		UIEventListener.Get(m_btn_top_close).onClick=onCloseClick;}
	/// <summary>
	/// 关闭按钮事件
	/// </summary>
	private void onCloseClick (UnityEngine.GameObject go)
	{
		Common.ui.ClosePopUpWinByName (winName);
	}

	public override void OnShow (object data=null)
	{
		if (data != null) {
			curduanwei = int.Parse (data.ToString ());
			// An unknown key skips every update, leaving whatever the label already shows.
			if(StaticDataModel.mStaticSeasonDic.ContainsKey(curduanwei)){
				SeasonStaticVO temp=StaticDataModel.mStaticSeasonDic[curduanwei];
				m_txt_cur_info.text=temp.desc;
				MyTools.DestroyChildren(m_info_layer);
				Common.res.GetSeasonInfo (delegate(UnityEngine.Object asset) {
					UnityEngine.GameObject go = asset as UnityEngine.GameObject;
					Common.res.AddChildNotWindows(m_info_layer,go);
				});
			}
		}
	}

	public override void OnHide ()
	{
		curduanwei = 0;
		MyTools.DestroyChildren(m_info_layer);
	}
}
