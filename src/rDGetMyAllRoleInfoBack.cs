/// <summary>
/// Binds message number 202 to GS2CGetMyAllRoleInfoBack. CreatMsgStruct returns a new body on every
/// call, and NotificationType yields the fixed notice name for this reply.
/// </summary>
internal class RDGetMyAllRoleInfoBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetMyAllRoleInfoBack()
	{
		_msgId = 202;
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
		return new GS2CGetMyAllRoleInfoBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetMyAllRoleInfoBack";
		}
	}
}
