/// <summary>
/// Message 503 maps to GS2CGetAttachmentBack; listeners match this notice name.
/// </summary>
internal class RDGetAttachmentBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetAttachmentBack()
	{
		_msgId = 503;
	}
	/// <summary>
	/// 获取消息编号
	/// </summary>
	public int msgId {
		get { return _msgId; }
	}
	
	/// <summary>
	/// 创建协议体结构
	/// </summary>
	/// <returns>The mag struct.</returns>
	public IRemoteStruct CreatMsgStruct()
	{
		return new GS2CGetAttachmentBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetAttachmentBack";
		}
	}
}
