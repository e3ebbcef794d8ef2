/// <summary>
/// Binds message number 401 to the reply body GS2CGetDuanWeiHIstoryBack. CreatMsgStruct returns a
/// new empty body on each call, and NotificationType gives the fixed notice name for this reply.
/// </summary>
internal class RDGetDuanWeiHIstoryBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetDuanWeiHIstoryBack()
	{
		_msgId = 401;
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
		return new GS2CGetDuanWeiHIstoryBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetDuanWeiHIstoryBack";
		}
	}
}
