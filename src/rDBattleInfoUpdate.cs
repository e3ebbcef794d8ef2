/// <summary>
/// Message 5012 maps to GS2CBattleInfoUpdate; the notice name is what listeners subscribe to.
/// </summary>
internal class RDBattleInfoUpdate:IRemoteMessage {
	
	private int _msgId;
	public RDBattleInfoUpdate()
	{
		_msgId = 5012;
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
		return new GS2CBattleInfoUpdate();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_BattleInfoUpdate";
		}
	}
}
