/*
 * Turns the base object of a JSON record into player info shared through BaseCache. Parse reuses
 * the object the cache returns for the id. On a miss, it creates one with that id and passes it to
 * updateCache before filling it. Only keys present in the JSON overwrite fields, so a partial
 * record keeps values set by earlier records. A missing or empty base returns null.
 */
using LitJson;
using System;
public class MMInfoVO
{
	public int mm_sex;
	public long mm_role_Id;
	public String mm_nick = String.Empty;
	public int mm_show_area = 1;
	public String mm_city = String.Empty;
	public String mm_headId = String.Empty;
	public String mm_diyHeadId = String.Empty;
	public String mm_kuangId = String.Empty;
	public String mm_acc_id = String.Empty;
	public int is_hf;
	public int is_follow;

	public MMInfoVO()
	{

	}

	public static MMInfoVO Parse(JsonData json_back)
	{
		if (json_back.Contains ("base")) 
		{
			// The base node is serialized and parsed again into a standalone JsonData before any
			// field is read.
			JsonData base_info_json = JsonMapper.ToObject (json_back ["base"].ToJson ());

			if (base_info_json.Count <= 0)
			{
				return null;
			}
			long mmId = Int64.Parse (base_info_json ["id"].ToString ());
			// On a cache hit, the assignments below are made on the returned object; for example,
			// a new nickname replaces the old one there.
			MMInfoVO mm_info_vo = BaseCache.Instance ().getMMPlayerInfoFromDicByMMId (mmId);
			if (mm_info_vo == null)
			{
				mm_info_vo = new MMInfoVO ();
				mm_info_vo.mm_role_Id = mmId;
				BaseCache.Instance ().updateCache (mm_info_vo);
			}

			if (base_info_json.Contains ("username")) {
				mm_info_vo.mm_acc_id = base_info_json ["username"].ToString ();
			}
			if (base_info_json.Contains ("city"))
			{
				mm_info_vo.mm_city = base_info_json ["city"].ToString ();
			}
			if (base_info_json.Contains ("nickname"))
			{
				mm_info_vo.mm_nick = base_info_json ["nickname"].ToString ();
			}
			if (base_info_json.Contains ("showSex"))
			{
				// showSex, showArea, followEachOther and hasFollow must parse as integers, or
				// Int32.Parse throws.
				mm_info_vo.mm_sex = Int32.Parse (base_info_json ["showSex"].ToString());
			}
			if (base_info_json.Contains ("showArea"))
			{
				mm_info_vo.mm_show_area = Int32.Parse (base_info_json ["showArea"].ToString());
			}
			if (base_info_json.Contains ("headIconId"))
			{
				mm_info_vo.mm_headId = base_info_json ["headIconId"].ToString ();
			}
			if (base_info_json.Contains ("customHeadImage"))
			{
				mm_info_vo.mm_diyHeadId = base_info_json ["customHeadImage"].ToString ();
			}
			if (base_info_json.Contains ("headRingId"))
			{
				mm_info_vo.mm_kuangId = base_info_json ["headRingId"].ToString ();
			}
			if (base_info_json.Contains ("followEachOther"))
			{
				mm_info_vo.is_hf = Int32.Parse (base_info_json ["followEachOther"].ToString ());
			}
			if (base_info_json.Contains ("hasFollow"))
			{
				mm_info_vo.is_follow = Int32.Parse (base_info_json ["hasFollow"].ToString ());
			}
			return mm_info_vo;
		}
		else
		{
			return null;
		}
	}
}
