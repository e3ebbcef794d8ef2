/// <summary>
/// Message 403 maps to GS2CGetRoleHonorBack; listeners match this notice name.
/// </summary>
internal class RDGetRoleHonorBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetRoleHonorBack()
	{
		_msgId = 403;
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
		return new GS2CGetRoleHonorBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetRoleHonorBack";
		}
	}
}
