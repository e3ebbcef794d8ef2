/*
 * Turns the HTTP client's four notification types into UI feedback: localized error tips for
 * request or argument failures, and a modal shown while sending and hidden on receipt. The private
 * constructor registers the singleton with Common.facade, so Instance() must be called once before
 * any of these events are handled.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class HttpManager : Game.FrameWork.Interfaces.INoticeResponder
{
    #region singleton methods
    private static HttpManager _instance = null;
    private IList<string> _noticeList = new string[]{"m_httpclient_www_err","m_httpclient_args_err","m_httpclient_sending","m_httpclient_received"};
    private HttpManager()
    {
        Common.facade.RegisterResponder(this);
    }

    public static HttpManager Instance()
    {
        if (_instance == null)
        {
            _instance = new HttpManager();
        }
        return _instance;
    }
    #endregion

    #region INoticeResponder methods

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        switch (note.Type)
        {
            case "m_httpclient_www_err":
                Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("http_www_err_tip"));
                break;

            case "m_httpclient_args_err":
                // The body is cast directly to string and inserted into the localized text. A
                // non-string body throws InvalidCastException.
                Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("http_args_err_tip", (string)note.Body));
                break;

            case "m_httpclient_sending":
                Common.ui.ShowHttpNetWorkModal();
                break;

            case "m_httpclient_received" :
                // The modal opened on sending is closed only by this event.
                Common.ui.HideHttpNetWorkModal();
                break;
        }

    }


    #endregion
}
