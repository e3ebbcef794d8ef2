/// <summary>
/// Message 301 maps to GS2CGetRankBack; listeners match the notice string.
/// </summary>
internal class RDGetRankBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetRankBack()
	{
		_msgId = 301;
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
		return new GS2CGetRankBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetRankBack";
		}
	}
}
