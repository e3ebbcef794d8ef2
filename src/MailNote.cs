/*
 * String keys for mail results, covering list, details, attachment, and delete success or failure;
 * each value is the constant name in lower case.
 */
using UnityEngine;

public class MailNote
{
		public const string MV_GET_MAIL_LIST_SUCC ="mv_get_mail_list_succ";								//成功取得邮件列表
		public const string MV_GET_MAIL_INFO_SUCC ="mv_get_mail_info_succ";								//成功取得邮件详情
		public const string MV_GET_ATTACHMENT_SUCC ="mv_get_attachment_succ";							//成功取得附件
		public const string MV_DELETE_MAIL_SUCC ="mv_delete_mail_succ";									//成功删除邮件
		public const string MV_DELETE_MAIL_FAIL ="mv_delete_mail_fail";									//删除邮件失败
		
}
