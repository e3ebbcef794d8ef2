/*
 * Network settings popup whose OK button closes it through the system popup manager, using its own
 * winName.
 */
using CC.Unity;
using UnityEngine;

	public class SettingNet : GWindow
	{
	    public GameObject m_btn_ok;

		public SettingNet ()
		{
		}

		
		// Use this for initialization
		void Awake ()
		{
			
		    UIEventListener.Get(m_btn_ok).onClick = onOkClick;
		}

		void onOkClick(GameObject go)
		{
			
			Common.ui.CloseSysPopupWin(this.winName);
		}
	}
