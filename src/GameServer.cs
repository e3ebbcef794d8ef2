/*
 * Queues outgoing requests for the game connection and sends them over the inherited socket,
 * connecting on demand and decoding replies through BinaryProtocol. The flow matches BattleServer:
 * SendMsg queues, sendNext sends the head while isSending and isConnecting are clear, and
 * CONNECT_SUCC and each decoded reply call sendNext again. The differences are these: sending also
 * waits on Common.is_wait_for_mm_http_back, some msgIds go out without blocking the queue, two
 * msgIds use the shorter frame, and type-0 replies carry a player state value after the body that
 * is published separately.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using GalleNo;

public class GameServer : Socket
{
    /// <summary>
    /// Set while a blocking request awaits its reply; ids in the exclusion list in sendNext never
    /// set it.
    /// </summary>
    public bool isSending = false;
    public bool isConnecting = false;

    private IRemoteSender lastSenderCache = null;

    private List<IRemoteSender> mWattingSenderList = new List<IRemoteSender>();
    private List<LitJson.JsonData> wattingRemoteMessgeQueen = new List<LitJson.JsonData>();
    private float preFrameUpdateTime = 0.0f;
    /// <summary>
    /// Reused for every reply by pointing it at the new bytes.
    /// </summary>
    private GBinaryReader msgPack;

    public GameServer()
    {
    }
    public override void RegisterDecoder()
    {
        gameEventHanlder = new GameServerEventHandler(socketEventHanlder);
    }
    private void socketEventHanlder(GameServerEvent e, object data)
    {

        switch (e)
        {
            case GameServerEvent.CONNECT_CALLBACK:
                this.decodeRemoteMessage(data as ReceiveMsgVO);
                break;
            case GameServerEvent.CONNECT_SUCC:
                this.onConentSucc();
                this.sendNext();
                break;
            case GameServerEvent.CONNECT_ERR:
                NGUIDebug.Log("Gs+ddddddddddddddddddddddddd++onNoConention");
                this.onNoConention();
                break;
            case GameServerEvent.CONNECT_TIMEOUT:
                NGUIDebug.Log("Gs+dddddddddddddddddddddddddddddddddd++onNoConention");
                this.onNoConention();
                break;
        }
    }
    private void onConentSucc()
    {
        Common.facade.SendNotification("game_conent_succ");
        isConnecting = false;
    }

    /// <summary>
    /// Closes only this socket, unlike the battle client, which also closes the UDP server. The
    /// flags are cleared so sendNext is not left blocked, and the queue is kept.
    /// </summary>
    public void onNoConention()
    {
        NGUIDebug.Log("Gs+++onNoConention");
        Close();
        NGUIDebug.Log("gameNoConenntion+++++++++++++++++++++gs");
        isConnecting = false;
        isSending = false;
        Common.facade.SendNotification("game_no_conention");
    }
    /// <summary>
    /// Closes the connection and discards every queued request; resetConnection alone keeps them.
    /// </summary>
    public void clearMsgInBattle()
    {
        resetConnection();
        mWattingSenderList.Clear();
    }
    public void resetConnection()
    {
        NGUIDebug.Log("resetConnection+++++++++++++++++++++gs");
        Close();
        isConnecting = false;
        isSending = false;
    }
    private void sysErr()
    {
        NGUIDebug.Log("sysErr+++++++++++++++++++++gs");
        Close();
        isConnecting = false;
        isSending = false;
        Common.facade.SendNotification("game_sys_err");
    }


    /// <summary>
    /// Header handling is the same as in the battle client, with game_server_recive notifications
    /// and error code 307 raising the go-to-main notification. After the body, type-0 replies carry
    /// an extra Int32 state value, which is read below.
    /// </summary>
    private void decodeRemoteMessage(ReceiveMsgVO rmsgvo)
    {
        if (msgPack == null)
        {
            msgPack = new GBinaryReader(rmsgvo.msgBytes);
        }
        else
        {
            msgPack.buff = rmsgvo.msgBytes;
            msgPack.position = 0;
        }
        lastSenderCache = null;
        bool iscompress = false;
        int bodylen = 0;

        // Type 1: a status byte, and the body fills the rest of the buffer; no state value follows
        // for this type.
        if (rmsgvo.msgTpye == 1)
        {
            byte errorcode = msgPack.ReadByte();
            isSending = false;

            if (errorcode == 0)
            {
                iscompress = false;
            }
            else if (errorcode == 1)
            {
                iscompress = true;
            }
            else if (errorcode == 2)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(1));
                Common.facade.SendNotification("game_server_recive");
                this.sendNext();
                return;
            }
            bodylen = msgPack.available;
        }
        else
        {
            // Other types: a flag word, then the body length; failure and compression come from
            // fields 0 and 1 of the flag.
            int flag = msgPack.ReadInt32();
            isSending = false;

            if (MyTools.BitFieldValue(flag, 0) == 1)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(1));
                Common.facade.SendNotification("game_server_recive");
                this.sendNext();
                return;
            }

            iscompress = (MyTools.BitFieldValue(flag, 1) == 1) ? true : false;
            bodylen = msgPack.ReadInt32();
        }



        RemoteMessageVO remoteMsg = BinaryProtocol.DecodeRemoteMessage(msgPack, bodylen, iscompress);

        if (remoteMsg.ErrorCode != 0)
        {
            if (remoteMsg.ErrorCode == 307)
            {
                Common.facade.SendNotification("mv_battle_need_go_to_main_win_err");
            }
            Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(remoteMsg.ErrorCode));
        }
        else
        {
            // 5002 and 5020 are left out of the JSON log.
            if (remoteMsg.MsgId != 5002 && remoteMsg.MsgId != 5020)
            {
                string rmsgStr = JsonMapper.ToJson(JsonProtocol.EncodeRemoteStruct(remoteMsg.MsgData));
                NGUIDebug.Log("error:" + remoteMsg.ErrorCode + "gs2c|msgid:" + remoteMsg.MsgId + " :" + rmsgStr + ":");
            }
        }
		// Unlike the battle client's list, this one does not exclude 100, 102, 108, 109 or 111, so
		// those ids do raise game_server_recive.
		if (remoteMsg.MsgId != 29 
		                && remoteMsg.MsgId != 25
		                && remoteMsg.MsgId != 206
		                && remoteMsg.MsgId != 208
		                && remoteMsg.MsgId != 209
		                && remoteMsg.MsgId != 213
		                && remoteMsg.MsgId != 1000
		                && remoteMsg.MsgId != 1002
		                && remoteMsg.MsgId != 1201
		                && remoteMsg.MsgId != 1003
		                && remoteMsg.MsgId != 1004
		                && remoteMsg.MsgId != 1005
		                && remoteMsg.MsgId != 1007
		                && remoteMsg.MsgId != 33
		                && remoteMsg.MsgId != 1601
		                && remoteMsg.MsgId != 1603
		                && remoteMsg.MsgId != 1604
		                && remoteMsg.MsgId != 221
		                && remoteMsg.MsgId != 2403
		                && remoteMsg.MsgId != 2404
		                && remoteMsg.MsgId != 2405
		                && remoteMsg.MsgId != 2406
		                && remoteMsg.MsgId != 1807
		    
		                && remoteMsg.MsgId != 834
		                && remoteMsg.MsgId != 836
		                && remoteMsg.MsgId != 837
		                && remoteMsg.MsgId != 839
		                && remoteMsg.MsgId != 841
		                && remoteMsg.MsgId != 844
		                && remoteMsg.MsgId != 847
		    
		                && remoteMsg.MsgId != 851
		                && remoteMsg.MsgId != 853
		                && remoteMsg.MsgId != 854
		                && remoteMsg.MsgId != 855
		                && remoteMsg.MsgId != 601

	                    && remoteMsg.MsgId != 0
	                    && remoteMsg.MsgId != 5001
	                    && remoteMsg.MsgId != 5002
	                    && remoteMsg.MsgId != 5005
	                    && remoteMsg.MsgId != 5006
	                    && remoteMsg.MsgId != 5007
	                    && remoteMsg.MsgId != 5008
	                    && remoteMsg.MsgId != 5009
	                    
	                    && remoteMsg.MsgId != 5010
	                    && remoteMsg.MsgId != 5011
	                    && remoteMsg.MsgId != 5012
	                    && remoteMsg.MsgId != 5013
	                    && remoteMsg.MsgId != 5014
	                    && remoteMsg.MsgId != 5015
	                    && remoteMsg.MsgId != 5016
	                    && remoteMsg.MsgId != 5017
	                    && remoteMsg.MsgId != 5018
	                    
	                    && remoteMsg.MsgId != 5019
	                    && remoteMsg.MsgId != 5020
		    
		                )
		{
		    Common.facade.SendNotification("game_server_recive");
		}

        // Only for msgTpye 0 and ids other than 29. The reader is past the body because
        // DecodeRemoteMessage repositions or consumes it, so the state sits at offset 8 + bodylen.
        // After an early return there (5010 or an unregistered id), the reader sits just after the
        // id and error code instead.
        if (rmsgvo.msgTpye == 0 && remoteMsg.MsgId != 29)
		{
            int pos = msgPack.position;
            int state = msgPack.ReadInt32();
		    // For an uncompressed 102 the position is rewound to before the state value; the value
		    // is still published.
		    if (remoteMsg.MsgId == 102 && iscompress == false){
                msgPack.position = pos;
		    }
            Common.facade.SendNotification("game_playerinfo_state_change", state);
		}

		// Listeners subscribe by the NotificationType registered for the id.
		if (RemoteDecoders.messageDic.ContainsKey(remoteMsg.MsgId))
		{
            Common.facade.SendNotification(RemoteDecoders.messageDic[remoteMsg.MsgId].NotificationType,remoteMsg);
        }
        this.sendNext();
    }

    private bool checkIsInList(IRemoteSender sender)
    {
        bool check = false;
        for (int i = 0; i < mWattingSenderList.Count; i++)
        {
            if (mWattingSenderList[i].msgId == sender.msgId)
            {
                check = true;
                break;
            }
        }
        return check;
    }

    /// <summary>
    /// Same rules as the battle client: a duplicate msgId is dropped without moving the queued
    /// request.
    /// </summary>
    public void SendMsg(IRemoteSender sender, bool isSendFirst = false)
    {
        if (!checkIsInList(sender))
        {
            if (isSendFirst)
            {
                mWattingSenderList.Insert(0, sender);
            }
            else
            {
                mWattingSenderList.Add(sender);
            }
        }
        this.sendNext();
    }

    /// <summary>
    /// Takes no action while waiting for an HTTP reply. This return schedules no retry, so a later
    /// call to sendNext has to start the queue again.
    /// </summary>
    private void sendNext()
    {
        if (Common.is_wait_for_mm_http_back)
        {
            return;
        }
        if (isSending || isConnecting)
        {
            return;
        }
        if (mWattingSenderList.Count > 0)
        {
            if (isConnected)
            {
                IRemoteSender sender = mWattingSenderList[0];

                // The listed ids do not set isSending or raise game_server_send, so the recursive
                // call below sends the next request at once. For example, a queue of 5003, 1001
                // and then any unlisted id sends all three in one call and stops after the third.
                if (sender.msgId != 1905 &&
                    sender.msgId != 5003 &&
                    sender.msgId != 1009 &&
                    sender.msgId != 2401 && 
                    sender.msgId != 2402 &&
                    sender.msgId != 2407 &&
                    sender.msgId != 5004 &&
                    sender.msgId != 601 &&
                    sender.msgId != 0 &&
                    sender.msgId != 5009 &&
                    sender.msgId != 5010 &&
                    sender.msgId != 5011 &&
                    sender.msgId != 5012 &&
                    sender.msgId != 1001
                    )
                {
                    isSending = true;
                    Common.facade.SendNotification("game_server_send");
                }
                byte[] sendbuf;
                // 5003 and 5004 use NewEncodeRemoteMessage's shorter frame; every other id uses
                // the frame with the compression code.
                if (sender.msgId == 5003 ||
                    sender.msgId == 5004)
                {
                    sendbuf = BinaryProtocol.NewEncodeRemoteMessage(sender);
                }
                else
                {
                    sendbuf = BinaryProtocol.EncodeRemoteMessage(sender);
                }
                string sendbufStr = LitJson.JsonMapper.ToJson(JsonProtocol.EncodeRemoteStruct(sender));
                NGUIDebug.Log("c2gs|msgid:" + sender.msgId + " :" + sendbufStr);
                // Removed before Send, so a request with the same msgId can be queued again while
                // this one awaits its reply.
                mWattingSenderList.RemoveAt(0);
                lastSenderCache = sender;
                Send(sendbuf);
                this.sendNext();
            }
            else
            {
                DoLinkServer();
            }
        }
    }



    void OnApplicationQuit()
    {
        NGUIDebug.Log("OnApplicationQuit+++++++++++++++++++++gs");
        Close();
    }

    /// <summary>
    /// Returns early when connected. isConnecting is set before the inherited Close, which leaves
    /// this class's flags as they are.
    /// </summary>
    public void DoLinkServer()
    {
        if (isConnected)
        {
            return;
        }
        this.RegisterDecoder();
        isConnecting = true;
        Close();
        string IPV4Addr = string.Empty;
        System.Net.Sockets.AddressFamily type = IPV6Tools.Instance().getIPType(Common.host, Common.port, out IPV4Addr);
        // Connects through Common.gServer using Common.host and Common.port.
        Common.gServer.Connect(IPV4Addr, Common.port, false, type);
        Common.facade.SendNotification("game_server_connect_send");
    }





}
