/*
 * Wraps a UdpClient that sends to one endpoint and receives continuously. Connect rebuilds the
 * socket only when the ip or port changes, taking the address family and final address from
 * IPV6Tools. Each receive hands its bytes to the UdpMsgReceive queue and starts the next receive.
 * Close resets the remembered ip and port, so the next Connect always reconnects.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;

public class GUdpClient
{

	
	UdpClient client=null;
	UdpMsgReceive udpMsg;
	IPEndPoint ipEndpiont;
	bool isUdptest=false;
	bool isContent=false;
	int lastId = 0;
	
	string lastip = string.Empty;
	int lastport = -1;
	string oo = string.Empty;
	
	
	public void initUdp(UdpMsgReceive receive){
		client = new UdpClient();
		udpMsg = receive;
	}
	
	public void Connect(string ip, int port)
	{
		lastId = 0;
		// With isUdptest set, a fixed test address and port 9999 are used and the ip argument is
		// ignored.
		if(isUdptest){
			port = 9999;
			
			ipEndpiont = new IPEndPoint(IPAddress.Parse("192.168.0.191"), port);
			client.Connect(ipEndpiont);
			isContent=true;
			ReceiveAsync();
			return;
		}
		// The same ip and port while connected returns without doing anything, and only resets
		// lastId.
		if (lastip != ip || lastport != port)
		{
			lastip = ip;
			lastport = port;

			if(isContent){
				Close();
			}

			string resultip = string.Empty;
			AddressFamily addType = IPV6Tools.Instance().getIPType(ip,port,out resultip);

			client = new UdpClient(addType);

			ipEndpiont = new IPEndPoint(IPAddress.Parse(resultip), port);
			client.Connect(ipEndpiont);

			ReceiveAsync();

			isContent=true;
		}
		
		
	}
	
	public void Close ()
	{
		client.Close();
		isContent=false;
		lastip = string.Empty;
		lastport = -1;
		lastId = 0;
	}
	
	void ReceiveCallback(IAsyncResult ret)
	{
		// EndReceive completes on a thread pool thread, so the handler locks the instance;
		// received data goes only to the queue, not straight to Unity objects.
		lock(this){
			Byte[] receiveBytes;
			try
			{
				receiveBytes = client.EndReceive(ret, ref ipEndpiont);
			}
			catch (ObjectDisposedException)
			{
				// Close ended the pending receive.
				return;
			}
			
			if(isUdptest){
				Debug.Log(Encoding.Default.GetString(receiveBytes));
				ReceiveAsync();
				return;
			}
			
			udpMsg.putUdpDataToQuene(receiveBytes);
			
			ReceiveAsync();
		}
	}
	
	void ReceiveAsync()
	{
		client.BeginReceive(ReceiveCallback, null);
	}
	public void Send(byte[] buff, int len)
	{
		// Dropped silently unless Connect has run and the socket reports it is connected.
		if(isContent && client.Client.Connected){
			client.Send(buff,len);
		}
	}
	
}
