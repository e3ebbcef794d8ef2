// Stand-in for the ShareSDK Unity plug-in (cn.sharesdk.unity3d): native sharing cannot run here, so every share fails.
using System;
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum ResponseState { Begin, Success, Fail, Cancel }

	public enum PlatformType { Unknown = 0 }

	public class ContentType
	{
		public const int Webpage = 4;
	}

	public class ShareContent
	{
		internal readonly Hashtable values = new Hashtable();

		public void SetTitle(string title) { values["title"] = title; }
		public void SetTitleUrl(string url) { values["titleUrl"] = url; }
		public void SetText(string text) { values["text"] = text; }
		public void SetImageUrl(string url) { values["imageUrl"] = url; }
		public void SetSite(string site) { values["site"] = site; }
		public void SetSiteUrl(string url) { values["siteUrl"] = url; }
		public void SetUrl(string url) { values["url"] = url; }
		public void SetShareType(int type) { values["type"] = type; }
	}

	public class ShareSDK : MonoBehaviour
	{
		public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

		public EventHandler shareHandler;

		int reqID;

		// Logs the share and answers at once through shareHandler with Fail and a "msg".
		public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
		{
			reqID++;
			Console.WriteLine("[sharesdk] share \"" + content?.values["title"] + "\" " + content?.values["url"] + ": no sharing here");
			Hashtable result = new Hashtable();
			result["msg"] = "sharing is not available";
			// The handler runs inside this call, before reqID is returned, and the platforms, x
			// and y go unused; ShareSDK instead opens its native menu and reports later.
			shareHandler?.Invoke(reqID, ResponseState.Fail, PlatformType.Unknown, result);
			return reqID;
		}
	}
}
