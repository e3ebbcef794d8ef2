/// <summary>
/// Maps message 605 to its body type and notification name; the number must match the server's.
/// </summary>
internal class RDAddBlackListBack:IRemoteMessage {
	
	private int _msgId;
	public RDAddBlackListBack()
	{
		_msgId = 605;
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
		return new GS2CAddBlackListBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_AddBlackListBack";
		}
	}
}
