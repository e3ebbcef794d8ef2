// Test helper: a responder that records the notices of the given types the facade delivers.
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

namespace Game.Tests
{
	public sealed class Notices : INoticeResponder
	{
		readonly string[] types;
		public readonly List<INotification> Seen = new List<INotification>();

		public Notices(params string[] types)
		{
			this.types = types;
			Common.facade.RegisterResponder(this);
		}

		public IList<string> NotificationList() { return types; }

		public void NotifyHandler(INotification note) { Seen.Add(note); }

		public bool Has(string type) { return Seen.Exists(n => n.Type == type); }
	}
}
