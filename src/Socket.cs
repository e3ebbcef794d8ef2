using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// TCP link of GameServer and BattleServer. A thread connects and then splits the byte stream
/// into frames [u8 type][i32 big-endian length N][N bytes]. Every event waits in a queue and
/// reaches gameEventHanlder on the main thread, from Update.
/// </summary>
public abstract class Socket : MonoBehaviour
{
	/// <summary>
	/// Milliseconds a connect may take before CONNECT_TIMEOUT.
	/// </summary>
	public const int CONNECT_TIMEOUT_MS = 10000;

	public GameServerEventHandler gameEventHanlder;

	private System.Net.Sockets.Socket mSocket;
	private bool mIsConnected = false;
	// Each Connect and Close starts a new link; events of an older link are dropped.
	private int mLinkId = 0;
	private Queue<SocketEvent> mEventQueue = new Queue<SocketEvent>();

	private class SocketEvent
	{
		public int linkId;
		public GameServerEvent type;
		public object data;
	}

	public bool isConnected
	{
		get { return mIsConnected; }
	}

	/// <summary>
	/// Sets gameEventHanlder; the servers call it again before each connect.
	/// </summary>
	public abstract void RegisterDecoder();

	/// <summary>
	/// ip is the literal IPV6Tools returned, in its address family. Both callers pass false for
	/// the third argument, which changes nothing here.
	/// </summary>
	public void Connect(string ip, int port, bool unused, AddressFamily family)
	{
		Close();
		System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(family, SocketType.Stream, ProtocolType.Tcp);
		int linkId;
		lock (mEventQueue)
		{
			linkId = mLinkId;
			mSocket = socket;
		}
		Thread thread = new Thread(() => receiveLoop(socket, ip, port, linkId));
		thread.IsBackground = true;
		thread.Start();
	}

	/// <summary>
	/// data is a whole frame, already framed by BinaryProtocol.
	/// </summary>
	public void Send(byte[] data)
	{
		if (mSocket == null || !mIsConnected)
		{
			return;
		}
		try
		{
			mSocket.Send(data);
		}
		catch (Exception)
		{
			pushEvent(mLinkId, GameServerEvent.CONNECT_ERR, null);
		}
	}

	/// <summary>
	/// No event of the closed link reaches the handler afterwards.
	/// </summary>
	public void Close()
	{
		System.Net.Sockets.Socket socket;
		lock (mEventQueue)
		{
			mLinkId++;
			mEventQueue.Clear();
			socket = mSocket;
			mSocket = null;
		}
		mIsConnected = false;
		if (socket != null)
		{
			try
			{
				socket.Shutdown(SocketShutdown.Both);
			}
			catch (Exception)
			{
			}
			socket.Close();
		}
	}

	protected virtual void Update()
	{
		SocketEvent[] events;
		lock (mEventQueue)
		{
			if (mEventQueue.Count == 0)
			{
				return;
			}
			events = mEventQueue.ToArray();
			mEventQueue.Clear();
		}
		for (int i = 0; i < events.Length; i++)
		{
			// A handler may close or reconnect, which ends the link of the remaining events.
			if (events[i].linkId != mLinkId)
			{
				continue;
			}
			if (events[i].type == GameServerEvent.CONNECT_SUCC)
			{
				mIsConnected = true;
			}
			else if (events[i].type != GameServerEvent.CONNECT_CALLBACK)
			{
				mIsConnected = false;
			}
			if (gameEventHanlder != null)
			{
				gameEventHanlder(events[i].type, events[i].data);
			}
		}
	}

	private void pushEvent(int linkId, GameServerEvent type, object data)
	{
		lock (mEventQueue)
		{
			if (linkId == mLinkId)
			{
				SocketEvent e = new SocketEvent();
				e.linkId = linkId;
				e.type = type;
				e.data = data;
				mEventQueue.Enqueue(e);
			}
		}
	}

	private void receiveLoop(System.Net.Sockets.Socket socket, string ip, int port, int linkId)
	{
		try
		{
			IAsyncResult result = socket.BeginConnect(IPAddress.Parse(ip), port, null, null);
			if (!result.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_MS))
			{
				pushEvent(linkId, GameServerEvent.CONNECT_TIMEOUT, null);
				socket.Close();
				return;
			}
			socket.EndConnect(result);
		}
		catch (Exception)
		{
			pushEvent(linkId, GameServerEvent.CONNECT_ERR, null);
			return;
		}
		pushEvent(linkId, GameServerEvent.CONNECT_SUCC, null);
		try
		{
			byte[] head = new byte[5];
			while (true)
			{
				if (!readFully(socket, head))
				{
					break;
				}
				int len = (head[1] << 24) | (head[2] << 16) | (head[3] << 8) | head[4];
				byte[] body = new byte[len];
				if (!readFully(socket, body))
				{
					break;
				}
				ReceiveMsgVO msg = new ReceiveMsgVO();
				msg.msgTpye = head[0];
				msg.msgBytes = body;
				pushEvent(linkId, GameServerEvent.CONNECT_CALLBACK, msg);
			}
		}
		catch (Exception)
		{
		}
		// The server closed the link or it broke; after Close the link id no longer matches.
		pushEvent(linkId, GameServerEvent.CONNECT_ERR, null);
	}

	private static bool readFully(System.Net.Sockets.Socket socket, byte[] buff)
	{
		int offset = 0;
		while (offset < buff.Length)
		{
			int n = socket.Receive(buff, offset, buff.Length - offset, SocketFlags.None);
			if (n <= 0)
			{
				return false;
			}
			offset += n;
		}
		return true;
	}
}
