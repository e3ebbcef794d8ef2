/// <summary>
/// Message 302 maps to GS2CGetSeasonRankBack; keep the id aligned with the server.
/// </summary>
internal class RDGetSeasonRankBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetSeasonRankBack()
	{
		_msgId = 302;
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
		return new GS2CGetSeasonRankBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetSeasonRankBack";
		}
	}
}
