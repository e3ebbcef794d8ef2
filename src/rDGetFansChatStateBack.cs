/// <summary>
/// Binds message number 610 to GS2CGetFansChatStateBack. CreatMsgStruct builds a fresh body per
/// call, and NotificationType returns the constant notice name for this reply.
/// </summary>
internal class RDGetFansChatStateBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetFansChatStateBack()
	{
		_msgId = 610;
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
		return new GS2CGetFansChatStateBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetFansChatStateBack";
		}
	}
}
