/*
 * Builds count entries from JSON rows that carry a base block. Both parsers take the player from
 * MMInfoVO.Parse and copy its id into mmId. They differ only in the count key: giveCount for
 * ParseFlower and count for ParseMeili. An optional time field replaces the -1 default.
 */
using LitJson;
using System;
public class FlowerInfoVO
{
	public long roleId;

	public long mmId;

	public int count;

	public MMInfoVO mm_info;

	//排名使用
	public int time = -1;

	public FlowerInfoVO()
	{}

	public static FlowerInfoVO ParseFlower(JsonData json_back)
	{
		FlowerInfoVO vo = new FlowerInfoVO ();
		vo.mm_info = MMInfoVO.Parse (json_back);
		vo.count = Int32.Parse(json_back["giveCount"].ToString());
		vo.mmId = vo.mm_info.mm_role_Id;
		if (json_back.Contains("time"))
		{
			vo.time = Int32.Parse(json_back["time"].ToString());
		}
		return vo;
	}

	public static FlowerInfoVO ParseMeili(JsonData json_back)
	{
		FlowerInfoVO vo = new FlowerInfoVO ();
		vo.mm_info = MMInfoVO.Parse (json_back);
		vo.count = Int32.Parse(json_back["count"].ToString());
		vo.mmId = vo.mm_info.mm_role_Id;
		if (json_back.Contains("time"))
		{
			vo.time = Int32.Parse(json_back["time"].ToString());
		}
		return vo;
	}
}
