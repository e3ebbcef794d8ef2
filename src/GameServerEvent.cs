/// <summary>
/// What a Socket reports: a received frame (data is a ReceiveMsgVO), a connect, an error or a
/// connect timeout.
/// </summary>
public enum GameServerEvent
{
	CONNECT_CALLBACK,
	CONNECT_SUCC,
	CONNECT_ERR,
	CONNECT_TIMEOUT
}
