/*
 * A two-button prompt that works like APKLoad. ShowAlert packs the callback, the content and
 * optional button texts into a Hashtable, and OnShow applies them. Each button calls back with 1
 * or 0 and then closes by winName. Only the short ShowAlert overload fills in null button texts.
 */
using System.Collections;
using UnityEngine;

    public class Alert : GWindow
    {
        public UILabel m_txt_content;
        public UILabel m_txt_ok;
        public UILabel m_txt_cancel;
        public GameObject m_btn_ok;
        public GameObject m_btn_cancel;

        public delegate void AlertHandler(int isOk);

	    private AlertHandler callBack;

	    void Awake()
	    {
	        UIEventListener.Get(m_btn_ok).onClick = onOkClick;
	        UIEventListener.Get(m_btn_cancel).onClick = onCancelClick;
	    }

        public override void OnShow(object data)
        {
            Hashtable table = data as Hashtable;

            // A missing callback leaves the buttons closing the popup without reporting.
            callBack = table["callBack"] as AlertHandler;
            m_txt_content.text = table["txt_content"] as string;
            // Without button texts the prefab's own labels stay.
            if (table["txt_ok"] != null)
            {
                m_txt_ok.text = table["txt_ok"] as string;
            }
            if (table["txt_cancel"] != null)
            {
                m_txt_cancel.text = table["txt_cancel"] as string;
            }
        }

		private void onCancelClick(GameObject go)
		{
			if (callBack != null)
			{
				callBack(0);
			}

			// The callback runs before the close, so OnHide clears callBack only after the call
			// has been made.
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
            m_txt_content.text = string.Empty;
        }

	    /// <summary>
	    /// Every caller passes false, false, true. The first two flags change nothing here; the
	    /// last one is the modal behind the popup.
	    /// </summary>
	    public static void ShowAlert(AlertHandler callBack, string txt_content, bool flag1, bool flag2, bool needAddModal)
	    {
	        // Null button texts make OnShow keep the prefab's labels.
	        ShowAlert(callBack, txt_content, null, null, flag1, flag2, needAddModal);
	    }

	    public static void ShowAlert(AlertHandler callBack, string txt_content, string txt_ok, string txt_cancel, bool flag1, bool flag2, bool needAddModal)
	    {
	        Hashtable data = new Hashtable();
	        data.Add("callBack", callBack);
	        data.Add("txt_content", txt_content);
	        data.Add("txt_ok", txt_ok);
	        data.Add("txt_cancel", txt_cancel);
	        // Of the three flags, only needAddModal is passed on.
	        Common.ui.OpenPopUpWindow(UIWinName.ALERT, data, needAddModal);
	    }
    }
