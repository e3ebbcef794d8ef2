/*
 * One row of an HTTP-delivered ranking: Parse reads the player from the base block and count from
 * the row, and leaves rank and ranktype at 0.
 */
using UnityEngine;
using LitJson;
using System;

public class HttpRankVO
{
	//排序号
	public int rank;
	//基础信息
	public MMInfoVO m_base_info;
	//数量 砂糖 梅粒 鲜花
	public int count;
	public int ranktype;

	public HttpRankVO()
	{

	}

	public static HttpRankVO Parse(JsonData json_back)
	{
		HttpRankVO vo = new HttpRankVO ();
		vo.m_base_info = MMInfoVO.Parse (json_back);
		vo.count = Int32.Parse (json_back["count"].ToString());
		return vo;
	}
}
