/*
 * Converts a server mail struct into a detail view object. Attachments become RewardDropVO items
 * in the same order, and any nonzero isReceive makes isGet true.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailInfoVO
{
	public long id;
	public string title = string.Empty;
	public string content = string.Empty;
	public List<RewardDropVO> list_attachment = new List<RewardDropVO>();
	public bool isGet = false;

	public MailInfoVO()
	{

	}

	public static MailInfoVO Parse(StMailInfo st)
	{
		MailInfoVO vo = new MailInfoVO ();
		vo.id = st.id;
		vo.title = st.title;
		vo.content = st.content;
		vo.isGet = (st.isReceive == 0)? false:true;
		vo.list_attachment.Clear ();
		for (int i=0;i<st.attachment.Count;i++)
		{
			RewardDropVO st_vo = RewardDropVO.Parse(st.attachment[i]);
			vo.list_attachment.Add(st_vo);
		}
		return vo;
	}
}
