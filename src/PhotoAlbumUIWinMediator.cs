/*
 * Shows the selected role's photo album: a strip of up to four thumbnails, a large view of the
 * selected photo and, on one's own album, the delete, set-as-avatar and add-photo actions. The
 * window listens for notes only while shown. Requests go through InfoModel, and their results come
 * back through NotifyHandler. An upload runs as a chain: the add slot asks for a code, the code is
 * signed and handed to a native Android photo picker, and the picker's JSON reply is parsed and
 * reported to InfoModel. The new file id then waits in InfoModel.uploadFileId until the grid is
 * next built, and mCurPhotoFileId is the selection that the grid, the big view and the set and
 * delete actions share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using LitJson;
using QCloud.PicApi.Common;
using UnityEngine;

public class PhotoAlbumUIWinMediator : GWindow, INoticeResponder
{
	public UIGrid m_head_grid;
	public GameObject m_btn_del;
	public UITexture m_t_photo;
	public GameObject m_select_go;
	public UISprite m_s_state;
	public GameObject m_btn_set;
	public GameObject m_go_self_tip;
	public GameObject m_go_none_tip;

	private InfoModel mInfoModel;
	/// <summary>
	/// Blocks a second delete prompt while a delete request is pending; the success note, the
	/// failure note or hiding the window clears it.
	/// </summary>
	private bool isDeling = false;
	private Dictionary<int,PhotoItem> photoDics = new Dictionary<int, PhotoItem>();

	/// <summary>
	/// Each note here has a case in NotifyHandler, and the facade delivers them only between
	/// RegisterResponder in OnShow and RemoveResponder in OnHide.
	/// </summary>
	private IList<string> _noticeList = new string[]{
		InfoNote.MV_DELETE_DIY_PICID_SUCC,
		InfoNote.MV_GET_TST_CODE_SUCC,
		InfoNote.MV_UPLOAD_SUCCESS_SUCC,
		InfoNote.MV_DELETE_DIY_PICID_FAIL,
		HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_BY_MMID_SUCC,
		InfoNote.VV_PHOTO_UPLOAD_BACK
	};

	/// <summary>
	/// Empty means no photo is selected: the set and delete clicks then do nothing, and
	/// updateBigImg shows the "none" tip instead of a picture.
	/// </summary>
	private string mCurPhotoFileId = string.Empty;
	/// <summary>
	/// Raw JSON reply from the photo picker, kept until uploadsuccCallTOGS has parsed it; it is
	/// reset only after a successful report.
	/// </summary>
	private string uploadcode = string.Empty;

	public PhotoAlbumUIWinMediator ()
	{
	}//
	
	void Awake ()
	{
		mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
		UIEventListener.Get(m_btn_del).onClick = onDelClick;
		UIEventListener.Get(m_btn_set).onClick = onSetClick;
	}

	void onSetClick (GameObject go )
	{
		if(mCurPhotoFileId==string.Empty)
		{
			return;
		}
		mInfoModel.DoHttpSetChangeHeadIconAsk(mCurPhotoFileId,true);
	}

	void onDelClick (GameObject go)
	{
		if(isDeling) return;
		if(mCurPhotoFileId==string.Empty)
		{
			return;
		}
		Alert.ShowAlert(delCallBack, Lang.Get("m_del_pic_tip"), false, false, true);
	}

	/// <summary>
	/// Only an alert result of 1 sends the delete; the flag is raised at the same time, so further
	/// delete clicks wait for the result note.
	/// </summary>
	void delCallBack (int ok)
	{
		if(ok==1)
		{
			mInfoModel.DoDeleteDiyPicIdAsk(mCurPhotoFileId);
			isDeling=true;
		}
	}

	public IList<string> NotificationList ()
	{
		return _noticeList;
	}//
	
	public void NotifyHandler (INotification note)
	{
        switch (note.Type)
        {
            case InfoNote.MV_DELETE_DIY_PICID_SUCC:
                onDelPicSucc();
                break;
            case InfoNote.MV_GET_TST_CODE_SUCC:
				onGetTstCodeSucc(note.Body as string);
                break;
            case InfoNote.MV_UPLOAD_SUCCESS_SUCC:
                onUploadSucc();
                break;
            case InfoNote.MV_DELETE_DIY_PICID_FAIL:
                isDeling = false;
                break;
			case HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_BY_MMID_SUCC:
				onGetOtherRoleSucc();
				break;
			case InfoNote.VV_PHOTO_UPLOAD_BACK:
				onPhotoUpLoadSucc(note.Body as string);
				break;
        }
    }

	/// <summary>
	/// Success requires a code of 0; the fileid from the reply's data object is then reported to
	/// InfoModel, whose MV_UPLOAD_SUCCESS_SUCC note leads to onUploadSucc.
	/// </summary>
	private void uploadsuccCallTOGS()
	{
		if(uploadcode==string.Empty)
		{
			Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_upload_img_fail"));
			return ;
		}
		// Malformed JSON, or a missing code or message, throws here, before the failure tip can be
		// shown. An error reply carries no data object, so data is read only after the code check.
		JsonData data = JsonMapper.ToObject(new JsonReader(uploadcode));
		int code = int.Parse(data["code"].ToString());
		string messageinfo = data["message"].ToString();
		if(code!=0)
		{
			Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_upload_img_fail")+":"+messageinfo);
			return;
		}
		string info = data["data"].ToJson();
		JsonData Idata = JsonMapper.ToObject(new JsonReader(info));
		string url = Idata["download_url"].ToString();
		string fileId = Idata["fileid"].ToString();
		// initPhoteGrid takes this id as the next selection and then clears it.
		mInfoModel.uploadFileId = fileId;
		mInfoModel.DoUploadInfoSuccAsk(fileId);
		uploadcode = string.Empty;
	}

	void onPhotoUpLoadSucc ( string code)
	{
		onChoosePhotoBack(code);
	}

	void onGetOtherRoleSucc ()
	{
		initPhoteGrid();
	}

    /// <summary>
    /// Asks the social window to switch to the photo tab for the selected role's mmId.
    /// </summary>
    void onUploadSucc()
    {
        Hashtable data = new Hashtable();
        data["mmId"] = mInfoModel.roleInfoVOSelect.mmId;
        data["type"] = ESocialType.photo;
        Common.facade.SendNotification(InfoNote.VV_SOCIAL_TAB_CHANGE, data);
    }

    void onGetTstCodeSucc(string fileId)
    {
		// The signature expires 60 units after the divided time; for example, a ToUnixTime value
		// of 5,000,000 gives 5,000 + 60 = 5,060.
		long expiredtime = (long)Extension.ToUnixTime(DateTime.Now) / 1000 + 60;
		Common.AccessKeySign = Sign.SignatureWithfile(Common.AccessAppId, Common.AccessSecretID,
			Common.AccessSecretKey, expiredtime, fileId, Common.AccessBucket);

		// The picker receives the app id, bucket, fresh signature, file id, quality and width; the
		// using block disposes the Java object once the call returns.
		using ( AndroidJavaObject jo = new AndroidJavaObject ( "com.mm.kjsn.AndroidTools" ) )
		{
			jo.Call("openPhoto", Common.AccessAppId.ToString(), Common.AccessBucket,
				Common.AccessKeySign,fileId,Common.photoQuality,Common.photoWidth);
		}
    }

    private void onChoosePhotoBack(string code)
    {
		uploadcode = code;
        uploadsuccCallTOGS();
    }

	/// <summary>
	/// Cached copies at all three sizes are dropped before the selection is cleared, and the
	/// rebuilt grid then falls back to the first remaining photo.
	/// </summary>
	private void onDelPicSucc ()
	{
		isDeling = false;
		Common.imgDownload.clearFileImg(mCurPhotoFileId, Common.photosmall);
		Common.imgDownload.clearFileImg(mCurPhotoFileId, Common.photoWidth);
		Common.imgDownload.clearFileImg(mCurPhotoFileId, Common.tPhotoWidth);
		mCurPhotoFileId = string.Empty;
		initPhoteGrid();
	}
	
	public override void OnShow (object data = null)
	{
		clearInfo();
		Common.facade.RegisterResponder(this);
		initPhoteGrid();
	}//
	
	public override void OnHide ()
	{
		clearInfo();
		Common.facade.RemoveResponder(this);
		isDeling = false;
		mCurPhotoFileId = string.Empty;
	}//

	void clearInfo ()
	{
		MyTools.DestroyChildren(m_head_grid.gameObject);
		m_go_none_tip.SetActive(true);
		m_go_self_tip.SetActive(true);
		m_btn_set.SetActive(false);
		m_btn_del.SetActive(false);
		m_t_photo.mainTexture = null;
		m_t_photo.gameObject.SetActive(false);
		m_select_go.SetActive(false);
		m_s_state.gameObject.SetActive(false);
	}

	private void initPhoteGrid ()
	{
		// Unity's overloaded equality makes a destroyed object compare equal to null, so a note
		// that arrives after destruction stops here.
		if(gameObject==null)
		{
			return;
		}
		// A pending upload id becomes the selection once and is consumed, so later rebuilds do not
		// reselect it.
		if(mInfoModel.uploadFileId!=string.Empty)
		{
			mCurPhotoFileId = mInfoModel.uploadFileId;
			mInfoModel.uploadFileId = string.Empty;
		}
		// Switching to a different role drops any selection, including an upload id that was just
		// taken.
		if(mInfoModel.lastRoleId!=mInfoModel.roleInfoVOSelect.roleId)
		{
			mInfoModel.lastRoleId = mInfoModel.roleInfoVOSelect.roleId;
			mCurPhotoFileId = string.Empty;
		}
		MyTools.DestroyChildren(m_head_grid.gameObject);
		int hasSize = mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count;
		bool isSelf = mInfoModel.roleInfoVOSelect.roleId == mInfoModel.selfRoleVO.roleId ? true : false;
		// For example, one's own album with 2 photos gets 3 items, two photos plus an add slot;
		// with 4 photos it gets 4 items and no add slot; another role with no photos gets none.
		int size = (mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count);
		if(isSelf)
		{
			size++;
		}
		size = size>4 ? 4 : size;
		for (int i = 0; i < size; i++) 
		{
			PhotoItem photoitem = Common.res.AddChildLocal(m_head_grid.gameObject, "UI/Social/PhotoItem").GetComponent<PhotoItem>();
			// This check sits inside the loop, so an empty item list leaves the selection
			// untouched.
			if(hasSize>0 && mCurPhotoFileId==string.Empty)
			{
				mCurPhotoFileId = mInfoModel.roleInfoVOSelect.selectRolePhotoList[0].diyPhotoId;
			}
			if(i<hasSize)
			{
				photoitem.vo = mInfoModel.roleInfoVOSelect.selectRolePhotoList[i];
			}else
			{
				photoitem.vo=null;
				photoitem.isShowAdd = true;
			}
			UIEventListener.Get(photoitem.gameObject).onClick = onPhotoItemClick;	
		}
		updateBigImg();
		m_head_grid.repositionNow = true;
	}
	
	/// <summary>
	/// The add slot starts the upload chain; a photo item just becomes the selection.
	/// </summary>
	private void onPhotoItemClick (GameObject go)
	{
		PhotoItem itemvo = go.GetComponent<PhotoItem>() as PhotoItem;
		PhotoVO vo = itemvo.vo;
		if (vo==null && itemvo.isShowAdd)
		{
			mInfoModel.DoGetTSTCodeAsk();
		}else
		{
			mCurPhotoFileId = vo.diyPhotoId;
			updateBigImg();
		}

	}

	/// <summary>
	/// Every control is reset first, so stale buttons and badges never outlive a change of
	/// selection.
	/// </summary>
	void updateBigImg ()
	{
		m_btn_set.SetActive(false);
		m_btn_del.SetActive(false);
		m_t_photo.mainTexture = null;
		m_t_photo.gameObject.SetActive(false);
		m_select_go.SetActive(false);
		m_s_state.gameObject.SetActive(false);
		bool isSelf = mInfoModel.roleInfoVOSelect.roleId == mInfoModel.selfRoleVO.roleId ? true : false;
		m_go_self_tip.SetActive(isSelf);
		m_go_none_tip.SetActive(true);
		if(mCurPhotoFileId != string.Empty)
		{
			m_go_none_tip.SetActive(false);
			if(isSelf)
			{
				m_btn_del.SetActive(true);
			}
			// Size index 2 is used for the big view, while thumbnails load at index 0.
			Common.imgDownload.SetAsyncImage(mCurPhotoFileId, m_t_photo, 2, null, false, string.Empty);
			m_t_photo.gameObject.SetActive(true);
			// An id not in the list still shows its image, but with no marker, badge or set
			// button.
			PhotoVO vo = getPhoto(mCurPhotoFileId);
			if(vo!=null)
			{
				// State 2 (approved) is the only state that offers "set as avatar"; any other state
				// (1 under review, 3 rejected) shows its state badge and hides that button.
				if(vo.state==2)
				{
					m_s_state.gameObject.SetActive(false);
					m_btn_set.SetActive(isSelf);
				}else
				{
					m_s_state.gameObject.SetActive(true);
					m_s_state.spriteName = "photo_state_"+vo.state;
				}
			}
		}
	}

	/// <summary>
	/// Returns the first photo with this id and moves the selection marker beside it; index 2, for
	/// example, puts the marker at (310, -90).
	/// </summary>
	private PhotoVO getPhoto (string fileId)
	{
		PhotoVO vo =null;
		for (int i = 0; i < mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count; i++)
		{
			PhotoVO pvo = mInfoModel.roleInfoVOSelect.selectRolePhotoList[i];
			if(pvo.diyPhotoId==fileId)
			{
				vo = pvo;
				m_select_go.transform.localPosition = new Vector3(310,140-i*115,0);
				m_select_go.SetActive(true);
				break;
			}
		}
		return vo;
	}
}
