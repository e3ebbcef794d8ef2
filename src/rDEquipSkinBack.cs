/// <summary>
/// Message 2003 maps to GS2CEquipSkinBack; listeners match the notice string.
/// </summary>
internal class RDEquipSkinBack:IRemoteMessage {
	
	private int _msgId;
	public RDEquipSkinBack()
	{
		_msgId = 2003;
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
		return new GS2CEquipSkinBack();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_EquipSkinBack";
		}
	}
}
