/// <summary>
/// Message 405 maps to GS2CGetSeasonRewardBack; listeners depend on this exact notice string.
/// </summary>
internal class RDGetSeasonRewardBack:IRemoteMessage {
	
	private int _msgId;
	public RDGetSeasonRewardBack()
	{
		_msgId = 405;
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
		return new GS2CGetSeasonRewardBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_GetSeasonRewardBack";
		}
	}
}
