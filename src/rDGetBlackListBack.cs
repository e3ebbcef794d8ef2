/// <summary>
/// Message 608 maps to GS2CGetBlackListBack; keep the id in step with the server.
/// </summary>
internal class RDGetBlackListBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetBlackListBack()
	{
		_msgId = 608;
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
		return new GS2CGetBlackListBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetBlackListBack";
		}
	}
}
