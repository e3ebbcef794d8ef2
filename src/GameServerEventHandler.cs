/// <summary>
/// Receives the events of a Socket on the main thread.
/// </summary>
public delegate void GameServerEventHandler(GameServerEvent e, object data);
