/// <summary>
/// Message 603 maps to GS2CBuyRadioBack; the id must match the server's number.
/// </summary>
internal class RDBuyRadioBack:IRemoteMessage {
	
	private int _msgId;
	public RDBuyRadioBack()
	{
		_msgId = 603;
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
		return new GS2CBuyRadioBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_BuyRadioBack";
		}
	}
}
