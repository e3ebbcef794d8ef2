/*
 * Two-button confirm popup for update choices. The static UploadChooseAlert packs a callback and
 * text into a Hashtable and opens the popup, and OnShow unpacks them. Either button calls the
 * callback, with 1 for OK or 0 for cancel, and then closes the popup by winName. OnHide clears the
 * callback and text so a reused instance starts empty.
 */
using Game.FrameWork.Interfaces;
using Game.FrameWork.Model;
using Game.FrameWork.BaseFrame;
using Game.FrameWork.Util;
using System.Collections;
using UnityEngine;

    public class UpdateChoosePop : GWindow
    {
        public UILabel m_txt_content;
        public GameObject m_btn_ok;
        public GameObject m_btn_cancel;

	    private UpdateChooseHandler callBack;

        private string txt_content = string.Empty;

	    public UpdateChoosePop()
	    {
	    }

	    void Awake()
	    {
	        UIEventListener.Get(m_btn_ok.gameObject).onClick = onOkClick;
			UIEventListener.Get(m_btn_cancel.gameObject).onClick = onCancelClick;
	    }

        /// <summary>
        /// The data must be a Hashtable; a null value makes the key lookups throw.
        /// </summary>
        public override void OnShow(object data)
        {
            Hashtable table = data as Hashtable;

            callBack = table["callBack"] as UpdateChooseHandler;
            txt_content = table["txt_content"] as string;

            m_txt_content.text = txt_content;
        }
        
        

		private void onCancelClick(GameObject go)
		{
			// A missing or wrongly typed callback becomes null through the as cast, so the popup
			// still closes without reporting.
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

        public delegate void UpdateChooseHandler(int isOk);

	    public static void UploadChooseAlert(UpdateChooseHandler callback, string txt_content)
	    {
	        Hashtable data = new Hashtable();
            data.Add("callBack", callback);
	        data.Add("txt_content", txt_content);
	        Common.ui.OpenPopUpWindow(UIWinName.UPDATE_CHOOSE_POP, data);
	    }
    }
