/*
 * Photo entry parsed from JSON imagePath, state and photoId. A non-integer state or photoId
 * throws, and isSelect starts false.
 */
using System;
public class PhotoVO
{
	//1是审核中 2是通过 3是没通过  客户端自定义第4种状态是空,状态不为空的
	public int state;
	//状态为空的时候为-1
	public long photoId;
	public	bool isSelect;
	public	String diyPhotoId = String.Empty;
	public PhotoVO()
	{
	}

	public static PhotoVO Parse(LitJson.JsonData json)
	{
		PhotoVO vo = new PhotoVO ();
		vo.diyPhotoId = json["imagePath"].ToString ();
		vo.state = Int32.Parse (json["state"].ToString ());
		vo.photoId = Int64.Parse (json["photoId"].ToString ());
		vo.isSelect = false;
		return vo;
	}
}
