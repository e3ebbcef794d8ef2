/*
 * Relays string callbacks as Common.facade notifications. Both photo methods send the same
 * notification, and SDNotSupport drops its argument.
 */
using UnityEngine;

public class MsgToUnity : MonoBehaviour
{
	void AndroidUploadPhotoResult(string code)
	{
		Common.facade.SendNotification("vv_photo_upload_back",code);
	}
	
	void IOSUploadPhotoResult(string code)
	{
		Common.facade.SendNotification("vv_photo_upload_back",code);
	}
	private void UploadApkProgress(string progress)
	{
		Common.facade.SendNotification("gm_upload_apk_progress",progress);
	}

	private void IsApkFileExist(string isexist)
	{
		Common.facade.SendNotification("gm_show_upload_apk",isexist);
	}

	private void SDNotSupport(string notok)
	{
		Common.facade.SendNotification("gm_sd_not_support_apk");
	}
}
