/// <summary>
/// Message 501 maps to GS2CGetMailListBack; listeners match this notice name.
/// </summary>
internal class RDGetMailListBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetMailListBack()
	{
		_msgId = 501;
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
		return new GS2CGetMailListBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetMailListBack";
		}
	}
}
