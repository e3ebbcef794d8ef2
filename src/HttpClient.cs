/*
 * Sends queued HTTP POST requests one at a time with Unity's WWW and publishes each reply as a
 * notification named after the request's relative URL. SendMsg queues by URL and calls
 * httpRequest, which sends the head and starts a coroutine. The coroutine clears isSending when
 * the reply arrives, publishes it and calls httpRequest for the next request. The session id in
 * Common.sid goes with each request and is replaced when a reply's data carries a new one.
 */
using UnityEngine;
using System.Collections;
using LitJson;

using System.Collections.Generic;

public class HttpClient : MonoBehaviour {
    private WWWForm form;
    private WWW www;
    public bool isSending = false;

    private List<HttpSendMsgVO> mWaitHttpList = new List<HttpSendMsgVO>();

    /// <summary>
    /// Requests are matched by msgurl. A queued duplicate is ignored unless isSendFirst is set;
    /// then the new request replaces it at the head. If the duplicate is already at the head, the
    /// old one is kept. For example, [a, b, c] plus a new b sent first gives [b', a, c].
    /// </summary>
    public void SendMsg(HttpSendMsgVO httpvo, bool isSendFirst = false)
    {
        int msgIndex = this.checkIsInList(httpvo.msgurl);
        if (msgIndex != -1)
        {
            if (isSendFirst)
            {
                if (msgIndex != 0)
                {
                    mWaitHttpList.RemoveAt(msgIndex);
                    mWaitHttpList.Insert(0, httpvo);
                }
            }
        }
        else
        {
            if (isSendFirst)
            {
                mWaitHttpList.Insert(0, httpvo);
            }
            else
            {
                mWaitHttpList.Add(httpvo);
            }
        }
        this.httpRequest();
    }

    private int checkIsInList(string msgurl)
    {
        int checkIndex = -1;
        for (int i = 0; i < mWaitHttpList.Count; i++)
        {
            if (mWaitHttpList[i].msgurl == msgurl)
            {
                checkIndex = i;
                break;
            }
        }
        return checkIndex;
    }



	/// <summary>
	/// Sends one request at a time. The head is removed before its JSON is checked; if the JSON is
	/// null, the error is published, nothing is sent, and the rest of the queue waits for the next
	/// SendMsg.
	/// </summary>
	public void httpRequest(){
		if (isSending) {
			return;
		}
        if (mWaitHttpList.Count > 0)
        {
            HttpSendMsgVO sender = mWaitHttpList[0];

            mWaitHttpList.RemoveAt(0);
            if (sender.json == null)
            {
                Common.facade.SendNotification("m_httpclient_args_err", sender.msgurl);
                return;
            }
            isSending = true;
            Common.facade.SendNotification("m_httpclient_sending");

            form = new WWWForm();

			// The posted form has one field, data, holding {"body": request JSON, "sid":
			// Common.sid}.
			JsonData jd = new JsonData ();
            jd["body"] = sender.json;
            jd["sid"] = Common.sid;

            string message = jd.ToJson();
            form.AddField("data", message);
			NGUIDebug.Log("senddata++++++++++++++++" + sender.json.ToJson());
            string request_url = Common.m_mm_http_url + sender.msgurl;

			NGUIDebug.Log("request_url++++++++++++++++" + request_url);
            www = new WWW(request_url, form);
            StartCoroutine(waitForHttpResult(www));
        }
	}

	/// <summary>
	/// Handles the reply to each request. Both the error path and the success path end by calling
	/// httpRequest, so the queue moves on after a WWW error too.
	/// </summary>
	IEnumerator waitForHttpResult(WWW www)
    {
        yield return www;

        isSending = false;
        Common.facade.SendNotification("m_httpclient_received");


        if (www.error != null)
        {
            Common.facade.SendNotification("m_httpclient_www_err");
        }
        else
        {
            if (www.isDone)
            {    
                string back = www.text;
				NGUIDebug.Log("back+++++++++++" + back);
                JsonData j = JsonMapper.ToObject(back);

                // The reply must be a JSON object with errorCode and data; data is serialised back
                // to a string for listeners.
                int errcode = (int)j["errorCode"];
                string data = j["data"].ToJson();

                if (j.Contains("state"))
                {
                    onHttpClientPlayerStateChange((int)j["state"]);
                }

                JsonData html = JsonMapper.ToObject(data);

                if (html.IsObject)
                {
                    if (html.Contains("sid"))
                    {
                        // A sid in the data object replaces the session id for all later requests.
                        Common.sid = html["sid"].ToString();
                    }
                }

                HttpReceiveMsgVO httpv = new HttpReceiveMsgVO();
                httpv.errcode = errcode;
                // Stripping the base URL gives back the relative URL, which becomes the
                // notification name at the end.
                httpv.msg_url = www.url.Replace(Common.m_mm_http_url, string.Empty);

                if (errcode == 0)
                {
                    httpv.msg_data = data;
                }
                else
                {
                    if (errcode == 103)
                    {
                        Common.facade.SendNotification("m_httpclient_sid_err");
                    }

                    // 120, 121 and 122 show no tip; 103 also raises m_httpclient_sid_err and then
                    // falls to the default tip.
                    switch (errcode)
                    {
                        case 120:
                            break;
                        case 121:
                            break;
                        case 122:
                            break;
                        default:
                            Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getHttpErrorCodeVO(errcode));
                            break;
                    }
                }

                // Listeners get errcode and, only on success, the data string.
                Common.facade.SendNotification(httpv.msg_url, httpv);
            }
        }
		this.httpRequest ();
    }

    /// <summary>
    /// Copies fields 0 to 3 of the state value into HttpState and raises both notifications on
    /// every call, whatever the values.
    /// </summary>
    void onHttpClientPlayerStateChange(int state)
    {
        HttpState.mm_http_player_info_update = MyTools.BitFieldValue(state, 0);
        Common.facade.SendNotification("m_http_state_player_info_update_push");

        HttpState.mm_http_player_follow_update = MyTools.BitFieldValue(state, 1);
        HttpState.mm_http_player_fans_update = MyTools.BitFieldValue(state, 2);
        HttpState.mm_http_player_follow_eachother_update = MyTools.BitFieldValue(state, 3);
        Common.facade.SendNotification("m_http_state_player_info_social_push");
    }

}
