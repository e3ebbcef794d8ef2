using Game.FrameWork.Interfaces;

namespace Game.FrameWork
{
	/// <summary>
	/// The notice the facade hands to each responder.
	/// </summary>
	public class Notification : INotification
	{
		private string type;
		private object body;

		public Notification(string type, object body = null)
		{
			this.type = type;
			this.body = body;
		}

		public string Type
		{
			get { return type; }
		}

		public object Body
		{
			get { return body; }
		}
	}
}
