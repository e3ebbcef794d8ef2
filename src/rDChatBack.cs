/// <summary>
/// Message 600 maps to GS2CChatBack; the id must match the sender.
/// </summary>
internal class RDChatBack:IRemoteMessage {
	
	private int _msgId;
	public RDChatBack()
	{
		_msgId = 600;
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
		return new GS2CChatBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ChatBack";
		}
	}
}
