/// <summary>
/// Message 902 maps to GS2CComposeChipBack; listeners match this notice string.
/// </summary>
internal class RDComposeChipBack:IRemoteMessage {
	
	private int _msgId;
	public RDComposeChipBack()
	{
		_msgId = 902;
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
		return new GS2CComposeChipBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_ComposeChipBack";
		}
	}
}
