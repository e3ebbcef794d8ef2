/*
 * ShowApkLoad packs the callback, package name and size into a Hashtable and opens the APK_LOAD
 * popup, and OnShow unpacks it onto the labels. Each button reports the choice first and then
 * closes the popup by its winName. OnHide drops the callback and blanks both labels, so a reused
 * window shows nothing stale.
 */
using System.Collections;
using UnityEngine;

    /// <summary>
    /// Asks before downloading the new package: OK gives 1 (download), cancel 0 (the caller quits).
    /// </summary>
    public class APKLoad : GWindow
    {
        public UILabel m_txt_name;
        public UILabel m_txt_size;
        public GameObject m_btn_ok;
        public GameObject m_btn_cancel;

        public delegate void ApkLoadHandler(int isOk);

	    private ApkLoadHandler callBack;

	    void Awake()
	    {
	        // Assigning onClick replaces any earlier handler, so the buttons are wired once per
	        // instance.
	        UIEventListener.Get(m_btn_ok).onClick = onOkClick;
	        UIEventListener.Get(m_btn_cancel).onClick = onCancelClick;
	    }

        public override void OnShow(object data)
        {
            Hashtable table = data as Hashtable;

            // An "as" cast gives null for a missing key or another type; without a callback the
            // buttons still close the popup.
            callBack = table["callBack"] as ApkLoadHandler;
            m_txt_name.text = table["name"] as string;
            m_txt_size.text = table["size"] as string;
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
            m_txt_name.text = string.Empty;
            m_txt_size.text = string.Empty;
        }

	    public static void ShowApkLoad(ApkLoadHandler callBack, string name, string size)
	    {
	        Hashtable data = new Hashtable();
	        data.Add("callBack", callBack);
	        data.Add("name", name);
	        // The keys must match the ones OnShow reads.
	        data.Add("size", size);
	        Common.ui.OpenPopUpWindow(UIWinName.APK_LOAD, data);
	    }
    }
