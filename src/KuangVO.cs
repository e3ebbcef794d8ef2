/*
 * Frame entry parsed from JSON headRingId and leftTime. Parse never sets local or isHas, so they
 * stay at their defaults.
 */
using System;
public class KuangVO
{
	public bool isSelect = false;

	public bool isHas;

	public String picId = String.Empty;

	//指定时间的倒计时，客户端处理消息，今日消耗写死（0）
	public int last_time;

	//边框本地表数据
	public StaticKuangVO local;

	public KuangVO()
	{

	}
	public static KuangVO Parse(LitJson.JsonData jdata)
	{
		KuangVO vo = new KuangVO ();
		vo.picId = jdata ["headRingId"].ToString();
		vo.last_time = Int32.Parse (jdata ["leftTime"].ToString()); 
		return vo;
	}
}
