/// <summary>
/// A request the client sends, with its message id.
/// </summary>
public interface IRemoteSender : IRemoteStruct
{
	int msgId { get; }
}
