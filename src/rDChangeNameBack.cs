/// <summary>
/// Message 102 maps to GS2CChangeNameBack; keep the id in step with the server.
/// </summary>
internal class RDChangeNameBack:IRemoteMessage {
	
	private int _msgId;
	public RDChangeNameBack()
	{
		_msgId = 102;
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
		return new GS2CChangeNameBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ChangeNameBack";
		}
	}
}
