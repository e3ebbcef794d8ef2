/// <summary>
/// Message 11 maps to GS2CGetServerIdBack; the id must match the server's number.
/// </summary>
internal class RDGetServerIdBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetServerIdBack()
	{
		_msgId = 11;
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
		return new GS2CGetServerIdBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetServerIdBack";
		}
	}
}
