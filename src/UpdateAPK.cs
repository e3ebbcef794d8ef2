/*
 * Progress window that subscribes to gm_upload_apk_progress and writes each string body into
 * m_txt_jd as a percentage. For example, a body of "42" shows "(42%)".
 */
using Game.FrameWork.Interfaces;
using System;
using System.Collections.Generic;

	public class UpdateAPK : GWindow,INoticeResponder
	{

	    private IList<string> _noticeList = new string[]{"gm_upload_apk_progress"};

	    public UpdateAPK ()
		{
		}

		public System.Collections.Generic.IList<string> NotificationList()
		{
			return this._noticeList;
		}

		public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
	    {
            switch (note.Type)
            {
                case "gm_upload_apk_progress"://下载
                    OnProgress(note.Body as string);
                    break;
            }

	    }

        /// <summary>
        /// A null body still prints "(%)", because concatenating null gives an empty string.
        /// </summary>
        private void OnProgress(string progress)
        {
            m_txt_jd.text = "("+progress + "%)";
        }

        public UILabel m_txt_jd;
	}
