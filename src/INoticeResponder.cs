using System.Collections.Generic;

namespace Game.FrameWork.Interfaces
{
	/// <summary>
	/// Receives from the facade only the notice types its NotificationList names.
	/// </summary>
	public interface INoticeResponder
	{
		IList<string> NotificationList();

		void NotifyHandler(INotification note);
	}
}
