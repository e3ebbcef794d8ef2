/// <summary>
/// Message 504 maps to GS2CDeleteMailBack; the id must equal the server's number.
/// </summary>
internal class RDDeleteMailBack:IRemoteMessage {
	
	private int _msgId;
	public RDDeleteMailBack()
	{
		_msgId = 504;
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
		return new GS2CDeleteMailBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_DeleteMailBack";
		}
	}
}
