/// <summary>
/// Message 101 maps to GS2CChangeNamePriceBack; listeners depend on the exact notice string.
/// </summary>
internal class RDChangeNamePriceBack:IRemoteMessage {
	
	private int _msgId;
	public RDChangeNamePriceBack()
	{
		_msgId = 101;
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
		return new GS2CChangeNamePriceBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ChangeNamePriceBack";
		}
	}
}
