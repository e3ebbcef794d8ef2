/*
 * Loads remote images into UITexture widgets through a file cache under
 * persistentDataPath/ImageCache. SetAsyncImage queues a request. loadNextImage drains the queue,
 * starting one coroutine per request. The coroutines take turns through the shared isloading flag,
 * checking it once a frame. Each one reads the cached file when it exists; otherwise it downloads
 * the image, hands it over, then writes the raw bytes to the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AsyncImageDownload : MonoBehaviour
{
	public delegate void OnResLoaded(Texture2D t_img);
	
	public static AsyncImageDownload Instance = null;
	
	Queue<DownImgVO> files = new Queue<DownImgVO>();
	
	/// <summary>
	/// Cache files are named by the url's hash code plus the width, so a url hashing to H at width
	/// 120 becomes H_120.jpg; SetAsyncImage, the coroutine and clearFileImg all rebuild this same
	/// pattern.
	/// </summary>
	private static string path = Application.persistentDataPath+"/ImageCache/";
	public string head_path = "headicon/";
	public string kuang_path = "kuang/";

	
	private bool isloading;
	private bool isClearing;
	/// <summary>
	/// Creates the cache directory before the component exists, so the first write finds the folder
	/// in place.
	/// </summary>
	public static AsyncImageDownload CreateSingleton (GameObject gameob)
	{
		MyTools.createFileDirectory (path);
		gameob.AddComponent<AsyncImageDownload> ();
		AsyncImageDownload image = gameob.GetComponent<AsyncImageDownload> ();
		Instance = image;
		return image;
	}
	
	public void SetAsyncImage (string url, UITexture texture, int issmall = 2, GameObject targetgo = null, bool is_from_cdn = false, string prefixFolder = "")
	{
		// Cleared at once so the widget doesn't keep showing an earlier image while this one
		// loads.
		texture.mainTexture = null;


		// issmall 0 picks photosmall, 1 picks tPhotoWidth, and any other value (default 2) keeps
		// photoWidth; the width is part of the cache name, so each size is cached apart.
		int width = Common.photoWidth;
		if (issmall == 0) {
			width = Common.photosmall;
		} else if (issmall == 1) {
			width = Common.tPhotoWidth;
		}

		DownImgVO dimg = new DownImgVO();
		dimg.from_res_cdn = is_from_cdn;
		if(dimg.from_res_cdn){
			dimg.url = prefixFolder + url;
		}
		else{
			dimg.url = url;
		}


		string filename = path + dimg.url.GetHashCode () + "_"+width+".jpg";
	
		dimg.target = texture;
		dimg.filename = filename;
		dimg.w = width;
		// The name recorded here is compared when the image arrives; a GameObject renamed in the
		// meantime doesn't receive it.
		if (targetgo != null) {
			dimg.targetGo = targetgo;
			dimg.targetName = targetgo.name;
		} else {
			dimg.targetGo = texture.gameObject;
			dimg.targetName = texture.name;
		}
		this.files.Enqueue (dimg);
		


		loadNextImage ();
	}
	
	private void loadNextImage ()
	{
		// Each call dequeues one request and then recurses, so a single call starts coroutines for
		// the whole queue; the one-at-a-time order is kept inside the coroutines.
		if (this.files.Count > 0) {
			DownImgVO imgvo = this.files.Dequeue ();
			
			downImageOnbuyOne (imgvo, delegate(Texture2D timg) {
				if (timg && imgvo!=null && imgvo.target != null && imgvo.targetGo != null && imgvo.targetName == imgvo.targetGo.name) {
					imgvo.target.mainTexture = timg;
				}
			});
			
			loadNextImage ();
		}
	}
	
	private void downImageOnbuyOne (DownImgVO imgvo, OnResLoaded call)
	{
		StartCoroutine (this._downImageOnbuyOne (imgvo, call));
	}
	
	private IEnumerator _downImageOnbuyOne (DownImgVO imgvo, OnResLoaded call)
	{

		// A callback whose target is gone, or prints as "null" as a destroyed Unity object does,
		// ends the request and also clears isloading.
		if (call == null || call.Target == null || call.Target.ToString() == "null") {
			this.isloading = false;
			yield break;
		}


		// Another request holds the flag, so wait a frame at a time, rechecking the callback so a
		// dead target stops waiting.
		if (this.isloading) {
			while (this.isloading) {
				if (call == null || call.Target == null || call.Target.ToString() == "null") {
					this.isloading = false;
					yield break;
				}
				yield return 1;
			}
		}
		this.isloading = true;
		imgvo.isHas = MyTools.IsFileExists (imgvo.filename);
		
		if (imgvo.isHas) {
			string filePath = "file:///" + path + imgvo.url.GetHashCode () + "_"+ imgvo.w +".jpg";
			
			WWW www = new WWW (filePath);
			yield return www;
			
			// Cleared before the callback runs, so the next waiting coroutine can start on its
			// next frame even if the load failed.
			this.isloading = false;
			if(www.error==null){
				call (www.texture);
			}
		} else {
			string downurl = string.Empty;
			if(imgvo.from_res_cdn){
				downurl = Common.res_img_host + imgvo.url +".png";
			}
			else{
				// The width is asked for as both sides, so w 120 adds /w/120/h/120, followed by
				// the signature from Common.
				downurl = "http://" + Common.AccessBucket+"-"+Common.AccessAppId+".image.myqcloud.com/"+imgvo.url+
				"?imageView2/2/w/" + imgvo.w + "/h/" + imgvo.w + "&sign=" + Common.AccessKeySign;			
			}
			
			WWW www = new WWW (downurl);
			yield return www;
			
			this.isloading = false;
			
			if(www.error==null)
			{
				Texture2D texture = www.texture;
				
				// The widget gets the texture before the response bytes are saved; FileIsFull is
				// given the cache folder and byte count before the write.
				call (texture);

				byte[] datatemp = www.bytes; 

					string trupath = path + imgvo.url.GetHashCode()+"_"+imgvo.w +".jpg";
				
					MyTools.FileIsFull(path, datatemp.Length);
					MyTools.FileWrite(trupath, datatemp);
				

			}
		}
	}
	
	public void clearImg (bool isNeedShow)
	{
		if (isClearing) {
			return;
		}
		isClearing = true;
		
		MyTools.FileDeleteAll ();
		
		isClearing = false;
		if (isNeedShow) {
			Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get ("m_clear_img_succ"));
		}
	}
	
	//清除指定文件的图片缓存
	public void clearFileImg (string url, int w)
	{
		// Matches only if given the same url string SetAsyncImage hashed, including prefixFolder
		// for CDN images, and the resolved width rather than issmall.
		string filename = path + url.GetHashCode () + "_"+w+".jpg";
		
		MyTools.FileDelete (filename);
	}
	
	/// <summary>
	/// Per-request data shared by SetAsyncImage and the coroutine; the coroutine sets isHas from
	/// the cache file check.
	/// </summary>
	private class DownImgVO
	{
		public bool from_res_cdn=false;
		public string url = string.Empty;
		public string filename = string.Empty;
		public string targetName = string.Empty;
		public int w;
		public bool isHas = false;
		public UITexture target;
		public GameObject targetGo;

	}
}
