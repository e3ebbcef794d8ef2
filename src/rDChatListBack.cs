/// <summary>
/// Message 601 maps to GS2CChatListBack; listeners match the notice name exactly.
/// </summary>
internal class RDChatListBack:IRemoteMessage {
	
	private int _msgId;
	public RDChatListBack()
	{
		_msgId = 601;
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
		return new GS2CChatListBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ChatListBack";
		}
	}
}
