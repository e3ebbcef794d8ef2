/*
 * Plain data object holding an error code plus msg_url and msg_data strings, defaulting to zero
 * and empty.
 */
using Game.FrameWork.BaseFrame;
using Game.FrameWork.Interfaces;


	/// <summary>
	/// Http收到消息的PureMVC消息对象.
	/// </summary>
	public  class HttpReceiveMsgVO
	{
		public int errcode = 0;
		public string msg_url = string.Empty;
		public string msg_data = string.Empty;
		public HttpReceiveMsgVO ()
		{
		}

	}
