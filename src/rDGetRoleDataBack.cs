/// <summary>
/// Message 402 maps to GS2CGetRoleDataBack; the id must agree with the server.
/// </summary>
internal class RDGetRoleDataBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetRoleDataBack()
	{
		_msgId = 402;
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
		return new GS2CGetRoleDataBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetRoleDataBack";
		}
	}
}
