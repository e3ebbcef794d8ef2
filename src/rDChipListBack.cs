/// <summary>
/// Message 901 maps to GS2CChipListBack; keep the id aligned with the server.
/// </summary>
internal class RDChipListBack:IRemoteMessage {
	
	private int _msgId;
	public RDChipListBack()
	{
		_msgId = 901;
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
		return new GS2CChipListBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ChipListBack";
		}
	}
}
