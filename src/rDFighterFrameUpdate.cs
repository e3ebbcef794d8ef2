/// <summary>
/// Message 5010 maps to GS2CFighterFrameUpdate; the id must agree with the server.
/// </summary>
internal class RDFighterFrameUpdate:IRemoteMessage {
	
	private int _msgId;
	public RDFighterFrameUpdate()
	{
		_msgId = 5010;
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
		return new GS2CFighterFrameUpdate();
	}
	
	
	public  string NotificationType
	{
		get
		{
			return "remote_notice_FighterFrameUpdate";
		}
	}
}
