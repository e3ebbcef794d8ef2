/// <summary>
/// Message 6001 is read into GS2CApplyBattleBack and sent out as its notice.
/// </summary>
internal class RDApplyBattleBack:IRemoteMessage {
	
	private int _msgId;
	public RDApplyBattleBack()
	{
		_msgId = 6001;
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
		return new GS2CApplyBattleBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ApplyBattleBack";
		}
	}
}
