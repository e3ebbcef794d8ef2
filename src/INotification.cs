namespace Game.FrameWork.Interfaces
{
	/// <summary>
	/// A notice sent through the facade: its type and an optional body.
	/// </summary>
	public interface INotification
	{
		string Type { get; }

		object Body { get; }
	}
}
