/// <summary>
/// Message 5013 decodes into GS2CAirDropUpdate and is announced under its notice name.
/// </summary>
internal class RDAirDropUpdate:IRemoteMessage {
	
	private int _msgId;
	public RDAirDropUpdate()
	{
		_msgId = 5013;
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
		return new GS2CAirDropUpdate();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_AirDropUpdate";
		}
	}
}
