using System.Collections.Generic;
using Game.FrameWork;
using Game.FrameWork.Interfaces;

/// <summary>
/// Holds the models by name and the notice responders. A notice goes, synchronously, only to the
/// responders whose NotificationList names its type.
/// </summary>
public class AppFacade
{
	private static AppFacade _instance = null;

	private List<INoticeResponder> mResponderList = new List<INoticeResponder>();
	private Dictionary<string, Game.FrameWork.Core.Model> mModelDic = new Dictionary<string, Game.FrameWork.Core.Model>();

	public static AppFacade Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AppFacade();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Drops the facade with its models and responders; the next Instance is a fresh one.
	/// </summary>
	public static void DestroyInstance()
	{
		_instance = null;
	}

	/// <summary>
	/// UIManager registers a cached window again on every open, so a second registration is
	/// ignored.
	/// </summary>
	public void RegisterResponder(INoticeResponder responder)
	{
		if (!mResponderList.Contains(responder))
		{
			mResponderList.Add(responder);
		}
	}

	/// <summary>
	/// Windows are removed on every close, registered or not.
	/// </summary>
	public void RemoveResponder(INoticeResponder responder)
	{
		mResponderList.Remove(responder);
	}

	/// <summary>
	/// Handlers open and close windows while a notice is delivered, so the loop runs over a copy of
	/// the responder list.
	/// </summary>
	public void SendNotification(string type, object body = null)
	{
		INotification note = new Notification(type, body);
		INoticeResponder[] responders = mResponderList.ToArray();
		for (int i = 0; i < responders.Length; i++)
		{
			IList<string> list = responders[i].NotificationList();
			if (list.Contains(type))
			{
				responders[i].NotifyHandler(note);
			}
		}
	}

	public void RegisterModel(string name, Game.FrameWork.Core.Model model)
	{
		mModelDic[name] = model;
	}

	public Game.FrameWork.Core.Model RetrieveModel(string name)
	{
		Game.FrameWork.Core.Model model = null;
		mModelDic.TryGetValue(name, out model);
		return model;
	}
}
