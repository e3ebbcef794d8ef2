/// <summary>
/// Message 5011 maps to GS2CBattleOverSum; change the id only together with the server.
/// </summary>
internal class RDBattleOverSum:IRemoteMessage {
	
	private int _msgId;
	public RDBattleOverSum()
	{
		_msgId = 5011;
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
		return new GS2CBattleOverSum();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_BattleOverSum";
		}
	}
}
