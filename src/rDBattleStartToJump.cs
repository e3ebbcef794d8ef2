/// <summary>
/// Message 5001 maps to GS2CBattleStartToJump; listeners match the notice string exactly.
/// </summary>
internal class RDBattleStartToJump:IRemoteMessage {
	
	private int _msgId;
	public RDBattleStartToJump()
	{
		_msgId = 5001;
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
		return new GS2CBattleStartToJump();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_BattleStartToJump";
		}
	}
}
