/*
 * Mail list entry built from a server struct. isOpen goes to state unchanged, and a nonzero
 * isAttachment or isReceive becomes true; for example, 2 gives true.
 */
using System;
public class MailVO
{
	public	long id;
	public	long time;
	public int state;
	public bool has_attachment;
	public bool isDelSelect = false;
	public String title = string.Empty;
	public bool isGet = false;
	public MailVO()
	{

	}

	public static MailVO Parse(StMailList st)
	{
		MailVO vo = new MailVO ();
		vo.id = st.id;
		vo.title = st.title;
		vo.state = st.isOpen;
		vo.has_attachment = (st.isAttachment == 0)? false:true;
		vo.time = st.createTime;
		vo.isGet = (st.isReceive == 0)? false:true;
		return vo;
	}
}
