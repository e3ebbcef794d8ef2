using System.Collections;
using UnityEngine;

    /// <summary>
    /// One-button system prompt. The button closes it and then calls the callback. A second show
    /// while one is open is ignored (UIManager.OpenSysPopupWin).
    /// </summary>
    public class Confirm : GWindow
    {
        public UILabel m_txt_content;
        public UILabel m_txt_btn;
        public GameObject m_btn_ok;

	    private MyTools.CallBack callBack;

	    void Awake()
	    {
	        UIEventListener.Get(m_btn_ok).onClick = onOkClick;
	    }

        public override void OnShow(object data)
        {
            Hashtable table = data as Hashtable;

            callBack = table["callBack"] as MyTools.CallBack;
            m_txt_content.text = table["txt_content"] as string;
            // Without a button text the prefab's own label stays.
            if (table["txt_btn"] != null)
            {
                m_txt_btn.text = table["txt_btn"] as string;
            }
        }

    	private void onOkClick(GameObject go)
	    {
	        // Closed first, so a callback that restarts or shows the prompt again finds it closed.
	        MyTools.CallBack call = callBack;
	        Common.ui.CloseSysPopupWin(winName);
	        if (call != null)
        	{
        		call();
        	}
	    }

        public override void OnHide()
	    {
            callBack = null;
            m_txt_content.text = string.Empty;
        }

	    public static void ShowConfirm(MyTools.CallBack callBack, string txt_content, string txt_btn = null)
	    {
	        Hashtable data = new Hashtable();
	        data.Add("callBack", callBack);
	        data.Add("txt_content", txt_content);
	        data.Add("txt_btn", txt_btn);
	        Common.ui.OpenSysPopupWin(UIWinName.CONFIRM, Common.ui.sysTopLayer, data);
	    }
    }
