/*
 * Update prompt popup that shows only one of its two buttons. ShowUpdatePop packs a callback, the
 * text and an isShowUpdate flag into a Hashtable and opens the popup, and OnShow reads them back
 * and picks the button. OK reports 1 and cancel reports 0 to the callback, after which the popup
 * closes by winName. OnHide clears the callback and text.
 */
using Game.FrameWork.Interfaces;
using Game.FrameWork.Model;
using Game.FrameWork.BaseFrame;
using Game.FrameWork.Util;
using System.Collections;
using UnityEngine;
    public class UpdatePop : GWindow
    {
        public UILabel m_txt_content;
        public GameObject m_btn_ok;
	    public GameObject m_btn_cancel;
        public delegate void UpdateResultHandler(int isOk);

	    private UpdateResultHandler callBack;

        private string txt_content = string.Empty;

	    public UpdatePop()
	    {
	    }

	    void Awake()
	    {
	        UIEventListener.Get(m_btn_ok).onClick = onOkClick;
	        UIEventListener.Get(m_btn_cancel).onClick = onCancelClick;
	    }

		private void onCancelClick(GameObject go)
		{
			if (callBack != null)
			{
				callBack(0);
			}

			Common.ui.ClosePopUpWinByName(winName);
		}

    	private void onOkClick(GameObject go)
	    {
	        if (callBack != null)
        	{
        		callBack(1);
        	}

            	Common.ui.ClosePopUpWinByName(winName);
	    }

        public override void OnHide()
	    {
            callBack = null;

            txt_content = string.Empty;
            m_txt_content.text = string.Empty;
        }

	    public static void ShowUpdatePop(UpdateResultHandler callBack, string txt_content,int isShowUpdate)
	    {
	        Hashtable data = new Hashtable();
	        data.Add("callBack", callBack);
	        data.Add("txt_content", txt_content);
		 data.Add("isShowUpdate", isShowUpdate);

	        Common.ui.OpenPopUpWindow(UIWinName.UPDATE_POP, data);

	    }

        public override void OnShow(object data)
	    {
	        Hashtable table = data as Hashtable;

	        callBack = table["callBack"] as UpdateResultHandler;

	        // The callback is read with as, but the text and flag use ToString, so a missing key
	        // for either of them throws instead of yielding null.
	        txt_content = table["txt_content"].ToString();
            
            m_txt_content.text = txt_content;
            


		string sIsShowUpdate = table["isShowUpdate"].ToString();
		// A flag of 1 shows only OK. Any other value, such as 0, shows only cancel, so each call
		// leaves exactly one button active.
		if(sIsShowUpdate == "1")
		{
			m_btn_cancel.SetActive(false);
			m_btn_ok.SetActive(true);
		}
		else
		{
			m_btn_cancel.SetActive(true);
			m_btn_ok.SetActive(false);
		}
	    }
    }
