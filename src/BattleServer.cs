/*
 * Keeps a queue of outgoing requests for the battle connection and sends them one at a time over
 * the inherited socket, connecting on demand. SendMsg queues a request and calls sendNext, which
 * either sends the head of the queue or starts a connection attempt. A successful connect and
 * every decoded reply call sendNext again, so the queue drains one request per reply. isSending
 * and isConnecting are the shared gates: sendNext does nothing while either is set,
 * decodeRemoteMessage clears isSending once a reply header is read, and DOCloseLinkBattleServer
 * clears both. Replies are decoded through BinaryProtocol and published as notifications keyed by
 * message id.
 */
using UnityEngine;

using System.Collections.Generic;
using LitJson;
using GalleNo;

public class BattleServer : Socket
{
    /// <summary>
    /// Set when a request has gone out and its reply header has not yet been read; while true,
    /// sendNext sends nothing, so at most one request waits for a reply.
    /// </summary>
    public bool isSending = false;
    /// <summary>
    /// Set from the start of a connect attempt until CONNECT_SUCC or a close; it also blocks
    /// sendNext.
    /// </summary>
    public bool isConnecting = false;

    private IRemoteSender lastSenderCache = null;

    /// <summary>
    /// Pending requests in send order, at most one per msgId; index 0 goes out next.
    /// </summary>
    private List<IRemoteSender> mWattingSenderList = new List<IRemoteSender>();
    private List<LitJson.JsonData> wattingRemoteMessgeQueen = new List<LitJson.JsonData>();
    private float preFrameUpdateTime = 0.0f;
    /// <summary>
    /// One reader is reused for every reply: decodeRemoteMessage points it at the new bytes and
    /// rewinds it instead of allocating a new one.
    /// </summary>
    private GBinaryReader msgPack;

    public BattleServer()
    {
    }
    public override void RegisterDecoder()
    {
        // Must run before Connect so that socket events reach socketEventHanlder;
        // DoLinkBattleServer calls it on each attempt.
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
                // onConentSucc clears isConnecting first; otherwise sendNext would return at once
                // and the requests queued while connecting would stay where they are.
                this.onConentSucc();
                this.sendNext();
                break;
            case GameServerEvent.CONNECT_ERR:
                // Error and timeout are handled alike; queued requests are not cleared.
                this.onNoConention();
                break;
            case GameServerEvent.CONNECT_TIMEOUT:
                this.onNoConention();
                break;
        }
    }
    private void onConentSucc()
    {
        Common.facade.SendNotification("battle_server_conent_succ");
        isConnecting = false;
    }

    public void onNoConention()
    {
        NGUIDebug.Log("+++++++++++++++++++++++++++++onNoConention");
        DOCloseLinkBattleServer();
        Common.facade.SendNotification("battle_server_no_conention");
    }
    /// <summary>
    /// Closes the link without the notification that onNoConention sends.
    /// </summary>
    public void resetConnection()
    {
        DOCloseLinkBattleServer();
    }
    private void sysErr()
    {
        DOCloseLinkBattleServer();
        Common.facade.SendNotification("battle_server_sys_err");
    }


    /// <summary>
    /// Reads one of two header layouts, chosen by msgTpye, then hands the body to BinaryProtocol
    /// and publishes the result. Every path, including the early failure returns, ends by calling
    /// sendNext, so a failed reply still lets the next queued request go.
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

        bool iscompress = false;
        int bodylen = 0;

        // Type 1 header: one status byte, and the body fills the rest of the buffer. For example,
        // a 20-byte buffer leaves position 1 and bodylen 19. A status other than 0, 1 or 2 is
        // treated like 0, meaning uncompressed.
        if (rmsgvo.msgTpye == 1)
        {
            byte errorcode = msgPack.ReadByte();
            // Cleared as soon as the header is read, so the sendNext on each exit path is not
            // blocked by the request this reply answers.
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
                // Status 2 is a server-side failure: a generic tip is shown and nothing is
                // decoded, but the queue still moves on to the next request.
                Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(1));
                Common.facade.SendNotification( "battle_server_recive");
                this.sendNext();
                return;
            }
            bodylen = msgPack.available;
        }
        else
        {
            // Other types: a 4-byte flag word, then a 4-byte body length. Field 0 of the flag
            // marks a failed request and field 1 a compressed body.
            int flag = msgPack.ReadInt32();
            isSending = false;

            if (MyTools.BitFieldValue(flag, 0) == 1)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(1));
                Common.facade.SendNotification("battle_server_recive");
                this.sendNext();
                return;
            }

            iscompress = (MyTools.BitFieldValue(flag, 1) == 1) ? true : false;
            bodylen = msgPack.ReadInt32();
        }

        lastSenderCache = null;
        // Decoding starts at msgPack's current position, just past the header; DecodeRemoteMessage
        // decides where the position is left afterwards.
        RemoteMessageVO remoteMsg = BinaryProtocol.DecodeRemoteMessage(msgPack, bodylen, iscompress);

        // A non-zero ErrorCode means MsgData was not decoded; only a tip is shown here, but the
        // message is still dispatched below.
        if (remoteMsg.ErrorCode != 0)
        {
            if (remoteMsg.ErrorCode == 303)
            {
                Common.facade.SendNotification("mv_battle_need_go_to_main_win_err");
            }
            Common.ui.ShowTips("UI/Common/ShowInfoTip", StaticDataModel.getErrorCodeVO(remoteMsg.ErrorCode));
            
        }
        else
        {
            // Message 5010 carries a raw reader instead of MsgData, so it is not turned into JSON
            // for the log.
            if (remoteMsg.MsgId != 5010)
            {
                string rmsgStr = JsonMapper.ToJson(JsonProtocol.EncodeRemoteStruct(remoteMsg.MsgData));
                NGUIDebug.Log("error:" + remoteMsg.ErrorCode + "gs2c|msgid:" + remoteMsg.MsgId + " :" + rmsgStr + ":");
            }
        }

		// Any id not in this list raises battle_server_recive, and listed ids, including 0, skip
		// it. The dispatch below is separate and applies to every registered id.
		if (remoteMsg.MsgId != 29
            && remoteMsg.MsgId != 25
            && remoteMsg.MsgId != 100
            && remoteMsg.MsgId != 206
            && remoteMsg.MsgId != 208
            && remoteMsg.MsgId != 209
            && remoteMsg.MsgId != 213
            && remoteMsg.MsgId != 1000
            && remoteMsg.MsgId != 1002
            && remoteMsg.MsgId != 102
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

            && remoteMsg.MsgId != 111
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

            && remoteMsg.MsgId != 108
            && remoteMsg.MsgId != 109
            )
        {
            Common.facade.SendNotification("battle_server_recive");
        }


        // Listeners subscribe by the NotificationType registered for the id; an id without an
        // entry reaches no listener.
        if (RemoteDecoders.messageDic.ContainsKey(remoteMsg.MsgId))
        {
            Common.facade.SendNotification(RemoteDecoders.messageDic[remoteMsg.MsgId].NotificationType, remoteMsg);
        }
        this.sendNext();
    }

    /// <summary>
    /// Compares by msgId only, so a different request object with the same id counts as already
    /// queued.
    /// </summary>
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
    /// A request whose msgId is already queued is dropped, even with isSendFirst, and the queued
    /// one keeps its place. isSendFirst puts a new request at the head. sendNext is called in
    /// either case.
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
    /// Sends at most the head of the queue. The trailing recursive call returns at once because
    /// isSending was just set; the rest of the queue moves only when a reply arrives. With no
    /// connection it starts one and leaves the queue intact for CONNECT_SUCC.
    /// </summary>
    private void sendNext()
    {
        if (isSending || isConnecting)
        {
            return;
        }
        if (mWattingSenderList.Count > 0)
        {
            if (isConnected)
            {
                IRemoteSender sender = mWattingSenderList[0];
                isSending = true;
                Common.facade.SendNotification( "battle_server_send");
                byte[] sendbuf = BinaryProtocol.EncodeRemoteMessage(sender);
                // The request leaves the queue before Send, so a later SendMsg with the same msgId
                // is accepted even while this one awaits its reply.
                mWattingSenderList.RemoveAt(0);
                lastSenderCache = sender;
                Send(sendbuf);
                this.sendNext();
            }
            else
            {
                DoLinkBattleServer();
            }
        }
    }
    /// <summary>
    /// Returns early when already connected. The close comes before isConnecting is set because
    /// DOCloseLinkBattleServer clears that flag.
    /// </summary>
    public void DoLinkBattleServer()
    {
        if (isConnected)
        {
            return;
        }
        this.RegisterDecoder();
        DOCloseLinkBattleServer();
        isConnecting = true;
        string IPV4Addr = string.Empty;
        // getIPType picks the address family for the configured host and returns, through
        // IPV4Addr, the address string passed to Connect.
        System.Net.Sockets.AddressFamily type = IPV6Tools.Instance().getIPType(Common.battle_host, Common.battle_port, out IPV4Addr);
        Connect(IPV4Addr, Common.battle_port, false, type);
        Common.facade.SendNotification("battle_server_connect_send");
    }

    void OnApplicationQuit()
    {
        DOCloseLinkBattleServer();
    }

    /// <summary>
    /// Clears both gates so a later sendNext is not left blocked, and closes the UDP server
    /// together with this socket; the queue is not touched.
    /// </summary>
    public void DOCloseLinkBattleServer()
    {
        isConnecting = false;
        isSending = false;

        Common.gUdpServer.Close();
        Close();
        NGUIDebug.Log("DOCloseLinkBattleServer+++++++++++++++++++++bsclose");
    }
}
