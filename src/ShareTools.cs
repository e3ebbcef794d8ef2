/*
 * Wraps the ShareSDK component on the same GameObject. Start fetches that component and installs a
 * result handler, and both share methods build web-page ShareContent and show the platform list. A
 * successful share sends vv_share_succ, while a failed one shows a tip built from the result's
 * msg.
 */
using CC;
using UnityEngine;

using System.Collections;
using cn.sharesdk.unity3d;
	public class ShareTools  : MonoBehaviour
	{

		/// <summary>
		/// Must run before any share call, because both share methods use ssdk.
		/// </summary>
		void Start()
		{
			ssdk = this.gameObject.GetComponent<ShareSDK>();
			ssdk.shareHandler = OnShareResultHandler;
		}

		private void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
		{
			if (state == ResponseState.Success)
			{
				Common.facade.SendNotification("vv_share_succ");
			}
			else if (state == ResponseState.Fail)
			{
				// On failure the result must contain a msg entry. A missing key yields null, and
				// ToString then throws.
				if (result["msg"].ToString() == string.Empty)
				{
					Common.ui.ShowTips(UIWinName.SHOW_INFO_TIP, Lang.Get("m_share_err_tip", result["msg"]));
				}
				else
				{
					Common.ui.ShowTips(UIWinName.SHOW_INFO_TIP, Lang.Get("m_share_err_tip_none", result["msg"]));
				}
			}
		}

		private ShareSDK ssdk;
		
		public void ShareAPI(string contentdesc, string webSite = "")
		{
			// While the app is under audit, sharing is refused and a tip is shown instead.
			if (Common.isAppAuditing)
			{
				Common.ui.ShowTips(UIWinName.SHOW_INFO_TIP, Lang.Get("m_app_auditing_tip"));
				return;
			}
			
			// An empty webSite falls back to Common.self_turl when that is set, and otherwise to
			// Common.webSite.
			if (webSite == string.Empty)
			{
				if (Common.self_turl != string.Empty)
				{
					webSite = Common.self_turl;
				}
				else
				{
					webSite = Common.webSite;
				}
			}

			ShareContent content = new ShareContent();
			// The title is entry 7 of the static share description table, passed through
			// string.Format with no arguments.
			string sname = string.Format(StaticDataModel.mStaticShareDescDic[7]);
			content.SetTitle(sname);
			content.SetTitleUrl(webSite);
			content.SetText(contentdesc);
			content.SetImageUrl(Common.resHost+"share/share.png");
			content.SetSite(webSite);
			content.SetSiteUrl(webSite);
			content.SetUrl(webSite);
			content.SetShareType(ContentType.Webpage);
			ssdk.ShowPlatformList(null,content,100,100);

		}

	    /// <summary>
	    /// Follows the same flow as ShareAPI, but every field comes from the caller, with no audit
	    /// check and no URL fallback.
	    /// </summary>
	    public void shareFromWebview(string url, string imageurl, string title, string titleurl, string desc)
	    {
            ShareContent content = new ShareContent();
            content.SetTitle(title);
            content.SetTitleUrl(titleurl);
            content.SetText(desc);
            content.SetImageUrl(imageurl);
            content.SetSite(url);
            content.SetSiteUrl(url);
            content.SetUrl(url);
            content.SetShareType(ContentType.Webpage);
            ssdk.ShowPlatformList(null, content, 100, 100);
	    }
	}
