/// <summary>
/// Message 502 maps to GS2CGetMailInfoBack; the id must match the server's number.
/// </summary>
internal class RDGetMailInfoBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetMailInfoBack()
	{
		_msgId = 502;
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
		return new GS2CGetMailInfoBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetMailInfoBack";
		}
	}
}
