/// <summary>
/// Message 2002 maps to GS2CBuySkinBack; listeners match the notice name.
/// </summary>
internal class RDBuySkinBack:IRemoteMessage {
	
	private int _msgId;
	public RDBuySkinBack()
	{
		_msgId = 2002;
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
		return new GS2CBuySkinBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_BuySkinBack";
		}
	}
}
