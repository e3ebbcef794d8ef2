/*
 * Keeps the client's chat state: capped world and horn lists, a system list, and private
 * conversations keyed by the other party's id. It also keeps a home-page chest list in a second
 * model. Both models register with Common.facade and get server replies through NotifyHandler,
 * which routes each notice name to a handler. The handlers parse the payload, update state and
 * send a view notification. Private conversations live in two dictionaries that share the same
 * ChatPmRoleVO objects: mPmRoleChatDic is read by callers and serializable_pm is written to a
 * per-login XML file after each change. On login that file is read back, and player info is then
 * requested for any ids the cache lacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Game.FrameWork.Core;
using Game.FrameWork.Interfaces;
using UnityEngine;

	/// <summary>
    /// 数据模块
	/// </summary>
	public class ChatModel : Model, INoticeResponder
	{
		public const string NAME = "ChatModel";
	
        /// <summary>
        /// Set to true by updateChatVO when a world or private message arrives; this class never
        /// sets it back to false, so readers reset it through the property.
        /// </summary>
        private bool mIsNeedChangeChat = false;

        /// <summary>
        /// Holds at most magNumMax entries, because updateChatVO removes index 0 before adding once
        /// the list is full.
        /// </summary>
        private List<ChatVO> mWorldChatList = new List<ChatVO>();
        /// <summary>
        /// Holds at most magHornNumMax entries, trimmed oldest-first in onPushBroadcastInfo.
        /// </summary>
        private List<ChatVO> mHornChatList = new List<ChatVO>();
        private List<ChatVO> mSysChatList = new List<ChatVO>();
        public float imgSendTime;
        /// <summary>
        /// Cap on the world list. With 30 entries already present, one more arrival drops the
        /// oldest, so the count stays at 30.
        /// </summary>
        public int magNumMax = 30;
        public int magHornNumMax = 30;
        /// <summary>
        /// Per-conversation cap on ChatPmRoleVO.listChat, applied in updatePmMsg.
        /// </summary>
        public int msgPmNumMax = 30;
        /// <summary>
        /// Number of private conversations allowed before checkNeedDelPmRole evicts one to make
        /// room for a new partner.
        /// </summary>
        public int msgPmRoleNumMax = 20;
        

        /// <summary>
        /// Arrival counters for each channel are only ever incremented here. Login resets the
        /// world, horn and private counters, but not mSysNum.
        /// </summary>
        private int mWorldNum = 0;
        private int mHornNum = 0;
        private int mSysNum = 0;
        private int mPmNum = 0;

        /// <summary>
        /// Keyed by the id of the other party in the conversation, whether that party sent the
        /// message or received it; see updatePmMsg.
        /// </summary>
        private Dictionary<long, ChatPmRoleVO> mPmRoleChatDic = new Dictionary<long, ChatPmRoleVO>();
        /// <summary>
        /// Private messages waiting to be shown. A message is queued only when no conversation is
        /// open (pmMMId &lt;= 0) or when it belongs to the open one.
        /// </summary>
        public Queue<ChatVO> needAddNewsQueue = new Queue<ChatVO>();

        /// <summary>
        /// Mirror of mPmRoleChatDic that holds the same value objects. This is what serializeXml_pm
        /// writes, so each add or remove must be done on both dictionaries.
        /// </summary>
        private SerializableDictionary<long, ChatPmRoleVO> serializable_pm = new SerializableDictionary<long, ChatPmRoleVO>();

        /// <summary>
        /// Latest world (tunnel 1) or private (tunnel 4) message, replaced in updateChatVO.
        /// </summary>
        private ChatVO mShowInMain = new ChatVO();

        private string selfNick = string.Empty;
        public EChatTab selectTabDef = EChatTab.world;

        public ChatModel()
        {
            // Registration is what makes NotifyHandler receive the names returned by
            // NotificationList.
            Common.facade.RegisterResponder(this);
        }
        
        public List<ChatVO> worldChatList
        {
            get { return mWorldChatList; }
        }

        public List<ChatVO> hornChatList
        {
            get { return mHornChatList; }
        }

        public List<ChatVO> sysChatList
        {
            get { return mSysChatList; }
        }

        public Dictionary<long, ChatPmRoleVO> pmRoleChatDic
        {
            get { return mPmRoleChatDic; }
        }

        public bool isNeedChangeChat
        {
            get { return mIsNeedChangeChat; }
            set { mIsNeedChangeChat = value; }
        }

        public ChatVO showInMain
        {
            get { return mShowInMain; }
        }

        /// <summary>
        /// Adds an empty conversation for a role only when none exists; an existing one, with its
        /// messages, is left untouched. Parse(RoleInfoVO) sets lastTalkToTick to -1, so the new
        /// entry ranks as oldest when checkNeedDelPmRole picks a conversation to evict.
        /// </summary>
        public void updatePmRoleChatDic(RoleInfoVO mvo)
	    {
	        if (!mPmRoleChatDic.ContainsKey(mvo.mmId))
	        {
                ChatPmRoleVO pvo = ChatPmRoleVO.Parse(mvo);
                mPmRoleChatDic[mvo.mmId] = pvo;
                serializable_pm[mvo.mmId] = pvo;
                serializeXml_pm();
	        }
	    }

        /// <summary>
        /// Same as the role overload, but the conversation is built from a friend entry.
        /// </summary>
        public void updatePmRoleChatDic(FriendVO mvo)
        {
            if (!mPmRoleChatDic.ContainsKey(mvo.mmId))
            {
                ChatPmRoleVO pvo = ChatPmRoleVO.Parse(mvo);
                mPmRoleChatDic[mvo.mmId] = pvo;
                serializable_pm[mvo.mmId] = pvo;
                serializeXml_pm();
            }
        }

	    /// <summary>
	    /// Clears isTalkTo on every conversation and rewrites the file. The assignment into
	    /// serializable_pm stores the same object that is already there.
	    /// </summary>
	    public void clearPmRoleChatInfo()
	    {
	        foreach (ChatPmRoleVO mvo in mPmRoleChatDic.Values)
	        {
	            mvo.isTalkTo = false;
	            serializable_pm[mvo.mmId] = mvo;
	        }
	        serializeXml_pm();
	    }

        /// <summary>
        /// Drops conversations that have no messages and whose pm_zd is not positive. Keys are
        /// collected first and removed afterwards because a Dictionary cannot be modified while it
        /// is being enumerated.
        /// </summary>
        public void clearPmRoleWithoutChatVO()
        {
            List<long> delMmIdList = new List<long>();
            foreach (long key in mPmRoleChatDic.Keys)
            {
                ChatPmRoleVO pvo = mPmRoleChatDic[key];
                if (pvo.listChat.Count <= 0 && pvo.pm_zd <= 0)
                {
                    delMmIdList.Add(key);
                }
            }

            for (int i = 0; i < delMmIdList.Count; i++)
            {
                long delId = delMmIdList[i];
                // If the open conversation is removed, pmMMId goes back to -1 so later private
                // messages are queued again.
                if (pmMMId == delId)
                {
                    pmMMId = -1;
                }
                if (mPmRoleChatDic.ContainsKey(delId))
                {
                    mPmRoleChatDic.Remove(delId);
                }
                if (serializable_pm.ContainsKey(delId))
                {
                    serializable_pm.Remove(delId);
                }
            }
            serializeXml_pm();
            // When no conversations remain, delXml deletes the file that was just written and also
            // the pm_zd_index preference.
            if (serializable_pm.Count <= 0)
            {
                delXml();
            }
        }


        /// <summary>
        /// Holds at most one entry, because onPushBroadcastInfo clears the list before adding.
        /// </summary>
        private List<HornTipVO> mHornShowTopInfo = new List<HornTipVO>();  
        public List<HornTipVO> hornShowTopInfo
        {
            get { return mHornShowTopInfo; }
        }

        public int worldNum
        {
            get { return mWorldNum; }
            set { mWorldNum = value; }
        }

        public int hornNum
        {
            get { return mHornNum; }
            set { mHornNum = value; }
        }

        public int sysNum
        {
            get { return mSysNum; }
            set { mSysNum = value; }
        }

        public int pmNum
        {
            get { return mPmNum; }
            set { mPmNum = value; }
        }

	    /// <summary>
	    /// These names must match the cases in NotifyHandler; a name listed here without a case
	    /// would be delivered and then ignored.
	    /// </summary>
	    private IList<string> _noticeList = new[]
	    {
	        "remote_notice_LoginBack",
	        "remote_notice_ChatListBack",
	        "remote_notice_ChatBack",
	        "remote_notice_BuyRadioBack",
	        "remote_notice_SendPrivateChatBack",
	        "remote_notice_PushBroadcastInfo"
	    };

	    public IList<string> NotificationList()
	    {
	        return _noticeList;
	    }

        public void NotifyHandler(INotification note)
        {
            switch (note.Type)
            {
                case "remote_notice_LoginBack":
                    onLoginMMaccIdBack(note.Body as RemoteMessageVO);
                    break;
                case "remote_notice_ChatListBack":
                    onChatListBack(note.Body as RemoteMessageVO);
                    break;
                case "remote_notice_ChatBack":
                    onChatback(note.Body as RemoteMessageVO);
                    break;
                case "remote_notice_BuyRadioBack":
                    onBuyRadioBack(note.Body as RemoteMessageVO);
                    break;
                case "remote_notice_SendPrivateChatBack":
                    onSendPrivateChatBack(note.Body as RemoteMessageVO);
                    break;
                case "remote_notice_PushBroadcastInfo":
                    onPushBroadcastInfo(note.Body as RemoteMessageVO);
                    break;
            }
        }

	    /// <summary>
	    /// Every successful broadcast replaces the top tip. A time of -1 becomes 5, and lastTick
	    /// records the start on Unity's real-time clock. Tunnel 3 also goes into the capped horn
	    /// list and tunnel 2 into the system list; other tunnels only appear as the tip.
	    /// </summary>
	    private void onPushBroadcastInfo(RemoteMessageVO data)
	    {
	        GS2CPushBroadcastInfo msg = data.MsgData as GS2CPushBroadcastInfo;
            if (data.ErrorCode == 0)
            {
                mHornShowTopInfo.Clear();
                ChatVO cvo = ChatVO.Parse(msg.broadcast);
                HornTipVO hvo = new HornTipVO();
                hvo.chatvo = cvo;
                hvo.lastTime = (msg.time == -1) ? 5 : msg.time;
                hvo.lastTick = Time.realtimeSinceStartup;

                switch (cvo.tunnel)
                {
                    case 3:
                        if (mHornChatList.Count >= magHornNumMax)
                        {
                            mHornChatList.RemoveAt(0);
                        }
                        mHornChatList.Add(cvo);
                        mHornNum++;
                        break;
                    case 2:
                        mSysChatList.Add(cvo);
                        mSysNum++;
                        break;
                }
                mHornShowTopInfo.Add(hvo);
                Common.facade.SendNotification("mv_push_broad_cast_info_succ");
            }
	    }

	    /// <summary>
	    /// A successful login empties the world, horn and private state (the system list is kept),
	    /// then reloads private conversations from this login id's XML file.
	    /// </summary>
	    private void onLoginMMaccIdBack(RemoteMessageVO data)
        {
            GS2CLoginBack msg = data.MsgData as GS2CLoginBack;
            if (data.ErrorCode == 0)
            {
                mWorldChatList.Clear();
                mWorldNum = 0;
                mHornChatList.Clear();
                mHornNum = 0;
                mPmRoleChatDic.Clear();
                mPmNum = 0;
                // Clearing first means serializable_pm stays empty if no file exists;
                // deserializeXml_pm replaces the whole instance when a file is read.
                serializable_pm.Clear();
                deserializeXml_pm();
            }
        }

	    void onSendSystemNoticeInfoBack(RemoteMessageVO data)
	    {
	    }

        public void DoSendSystemNoticeInfoAsk()
        {
        }

	    /// <summary>
	    /// Refreshes mm_info from the cache and, when it is still missing, queues the id once for a
	    /// fetch. An id of -1 is never queued.
	    /// </summary>
	    private void checkBaseRoleInfo(List<long> roleIds, ChatPmRoleVO chatpmvo)
	    {
	        chatpmvo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(chatpmvo.mmId);
	        if (chatpmvo.mm_info == null && chatpmvo.mmId != -1 && !roleIds.Contains(chatpmvo.mmId))
	        {
                roleIds.Add(chatpmvo.mmId);
	        }
	    }

	    private void onBuyRadioBack(RemoteMessageVO data)
	    {
	        GS2CBuyRadioBack msg = data.MsgData as GS2CBuyRadioBack;
            if (data.ErrorCode == 0)
            {
                Common.facade.SendNotification("mv_buy_radio_succ");
            }
	    }

	    /// <summary>
	    /// Sends the purchase request without storing anything; the outcome arrives as
	    /// remote_notice_BuyRadioBack.
	    /// </summary>
	    public void DoBuyRadioAsk(string content)
	    {
	        Common.gServer.SendMsg(new C2GSBuyRadioAsk(content), false);
	    }

	    /// <summary>
	    /// An empty list sends no notification. Each message is routed by updateChatVO. Sender ids
	    /// without cached info are collected once each for one batch fetch. The chat ids of private
	    /// messages (tunnel 4) are sent back together in one C2GSReceiveListAsk.
	    /// </summary>
	    private void onChatListBack(RemoteMessageVO data)
	    {
	        GS2CChatListBack msg = data.MsgData as GS2CChatListBack;
	        if (data.ErrorCode == 0 && msg.chatList.Count > 0)
	        {
	            List<long> roleIds = new List<long>();
                List<long> chatIds = new List<long>();
	            for (int i = 0; i < msg.chatList.Count; i++)
	            {
	                ChatVO vo = ChatVO.Parse(msg.chatList[i]);
	                updateChatVO(vo);

	                // The >= 0 test matches ChatVO.Parse, which only looks up mm_info for
	                // non-negative ids.
	                if (vo.mm_info == null && vo.mmId >= 0 && !roleIds.Contains(vo.mmId))
	                {
                        roleIds.Add(vo.mmId);
	                }

	                if (vo.tunnel == 4)
	                {
                        chatIds.Add(vo.chatId);
	                }
	            }

	            DoSendPmReceiveIdsAsk(chatIds);
                BaseCache.Instance().DoHttpGetPlayerInfoAsk(roleIds);            
                Common.facade.SendNotification("mv_get_chat_list_succ");
	        }
	    }

	    /// <summary>
	    /// Only tunnel 1 (world) and tunnel 4 (private) change state here; messages on other
	    /// tunnels are dropped.
	    /// </summary>
	    private void updateChatVO(ChatVO vo)
	    {
	        switch (vo.tunnel)
	        {
                case 1:
                    if (mWorldChatList.Count >= magNumMax)
                    {
                        mWorldChatList.RemoveAt(0);
                    }
                    mWorldChatList.Add(vo);
                    mWorldNum++;
                    mIsNeedChangeChat = true;
	                mShowInMain = vo;
                    break;
                case 4:
                    mShowInMain = vo;
                    mIsNeedChangeChat = true;
                    updatePmMsg(vo);
                    break;
	        }
	    }

	    private void updatePmMsg(ChatVO chatVO)
        {
            ChatPmRoleVO pvo;
            // Picks the partner's id. If the logged-in user 100 sends to 200, the key is 200; if
            // 200 sends to 100, the key is also 200, so both directions land in one conversation.
            long key = (chatVO.mmId == Common.mm_login_mm_id ? chatVO.talk_to_mmId : chatVO.mmId);
            if (mPmRoleChatDic.ContainsKey(key))
            {
                pvo = mPmRoleChatDic[key];
                // The trim happens before the duplicate check, so a full list loses its oldest
                // entry even when the incoming chatId is already present and nothing is added.
                if (pvo.listChat.Count >= msgPmNumMax)
                {
                    pvo.listChat.RemoveAt(0);
                }
                checkHasChatById(pvo.listChat, chatVO);
                // lastTalkToTick only moves forward, so an older message that arrives late does
                // not make a conversation look less recent.
                if (chatVO.time > pvo.lastTalkToTick)
                {
                    pvo.lastTalkToTick = chatVO.time;
                }
            }
            else
            {
                // Runs only for a new partner and may evict one conversation so the count stays
                // within msgPmRoleNumMax after the insert below.
                checkNeedDelPmRole();
                pvo = ChatPmRoleVO.Parse(chatVO);
                // Parse sets mmId to the sender; overriding it with the key keeps the
                // conversation's id equal to the partner's id when the sender is the user.
                pvo.mmId = key;
                pvo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(key);
            }

            // The unread count and mPmNum rise for every call, including when the message was a
            // duplicate and was not added.
            pvo.showTipNum++;
            mPmRoleChatDic[key] = pvo;
            serializable_pm[key] = pvo;
            serializeXml_pm();
            mPmNum++;
	        if (pmMMId <= 0 || pmMMId == pvo.mmId)
	        {
                needAddNewsQueue.Enqueue(chatVO);
	        }
        }

	    /// <summary>
	    /// Linear scan by chatId; the message is appended only when no entry has the same id, so a
	    /// message delivered twice is stored once.
	    /// </summary>
	    private void checkHasChatById(List<ChatVO> list, ChatVO curVo)
	    {
	        bool hasExist = false;
	        for (int i = 0; i < list.Count; i++)
	        {
	            if (list[i].chatId == curVo.chatId)
	            {
	                hasExist = true;
	                break;
	            }
	        }
	        if (!hasExist)
	        {
	            list.Add(curVo);
	        }
	    }

	    /// <summary>
	    /// Does nothing until a login id is known (-1 means none). FileMode.Create truncates any
	    /// old file. If writing fails, the file is deleted so a partial document is not loaded on
	    /// the next login.
	    /// </summary>
	    private void serializeXml_pm()
        {
            if (Common.mm_login_mm_id != -1)
            {
                string savepath = Application.persistentDataPath + "/" + Common.mm_login_mm_id + "_pm.xml";
                try
                {
                    using (FileStream toStreamer = new FileStream(savepath, FileMode.Create))
                    {
                        XmlTextWriter writer = new XmlTextWriter(toStreamer, Encoding.UTF8);
                        XmlSerializer xmlWriter = new XmlSerializer(serializable_pm.GetType());
                        xmlWriter.Serialize(writer, serializable_pm);
                        writer.Close();
                    }
                }
                catch (Exception)
                {
                    MyTools.FileDelete(savepath); 
                }
            }
        }

        /// <summary>
        /// Removes the pm_zd_index preference and this login's XML file; any exception is
        /// swallowed.
        /// </summary>
        private void delXml()
        {
            try
            {
                if (PlayerPrefs.HasKey("pm_zd_index"))
                {
                    PlayerPrefs.DeleteKey("pm_zd_index");
                }

                string savepath = Application.persistentDataPath + "/" + Common.mm_login_mm_id + "_pm.xml";
                MyTools.FileDelete(savepath); 
            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the saved conversations into both dictionaries with shared objects. It resets
        /// isTalkTo and showTipNum so restored conversations show no unread count, then requests
        /// player info for ids the cache lacks. A file that fails to load is deleted. The
        /// notification is sent in every case, even when there is no file.
        /// </summary>
        private void deserializeXml_pm()
        {
            string savepath = Application.persistentDataPath + "/" + Common.mm_login_mm_id + "_pm.xml";
            if (File.Exists(savepath))
            {
                try
                {
                    using (FileStream sr = new FileStream(savepath, FileMode.Open))
                    {
                        using (StreamReader reader = new StreamReader(sr, Encoding.UTF8))
                        {
                            XmlSerializer serializer = new XmlSerializer(serializable_pm.GetType());
                            serializable_pm = (SerializableDictionary<long, ChatPmRoleVO>)serializer.Deserialize(reader);
                        }
                    }
                    List<long> roleIds = new List<long>();
                    foreach (long key in serializable_pm.Keys)
                    {
                        ChatPmRoleVO pvo = serializable_pm[key];
                        mPmRoleChatDic[key] = pvo;
                        mPmRoleChatDic[key].isTalkTo = false;
                        mPmRoleChatDic[key].showTipNum = 0;

                        checkBaseRoleInfo(roleIds, pvo);
                    }

                    BaseCache.Instance().DoHttpGetPlayerInfoAsk(roleIds);
                }
                catch (Exception)
                {
                    MyTools.FileDelete(savepath); 
                }             
            }

            Common.facade.SendNotification("mv_get_chat_list_succ");
        }

	    /// <summary>
	    /// When full, evicts the conversation with the smallest lastTalkToTick among those with
	    /// pm_zd &lt;= 0; the strict comparison keeps the first of equal ticks. Example: ticks 50
	    /// and -1, both with pm_zd 0, means the -1 entry goes. If no entry qualifies, delMmId stays
	    /// 0 and the first enumerated entry is removed instead.
	    /// </summary>
	    private void checkNeedDelPmRole()
        {
            if (mPmRoleChatDic.Count >= msgPmRoleNumMax)
            {
                long delMmId = 0;
                long lastTalkTick = long.MaxValue;
                foreach (ChatPmRoleVO mvo in mPmRoleChatDic.Values)
                {
                    if (mvo.lastTalkToTick < lastTalkTick && mvo.pm_zd <= 0)
                    {
                        delMmId = mvo.mmId;
                        lastTalkTick = mvo.lastTalkToTick;
                    }
                }

                if (delMmId == 0)
                {
                    foreach (ChatPmRoleVO mvo in mPmRoleChatDic.Values)
                    {
                        delMmId = mvo.mmId;
                        break;
                    }
                }

                if (pmMMId == delMmId)
                {
                    pmMMId = -1;
                }
                if (mPmRoleChatDic.ContainsKey(delMmId))
                {
                    mPmRoleChatDic.Remove(delMmId);
                }
                if (serializable_pm.ContainsKey(delMmId))
                {
                    serializable_pm.Remove(delMmId);
                }
            }
            // Writes the file whether or not anything was evicted.
            serializeXml_pm();
        }

	    /// <summary>
	    /// Removes one conversation from both dictionaries, resets pmMMId if that conversation was
	    /// open, rewrites the file and deletes it once no conversations remain.
	    /// </summary>
	    public void deleteRole(long delRoleId)
        {
            if (mPmRoleChatDic.ContainsKey(delRoleId))
            {
                if (pmMMId == delRoleId)
                {
                    pmMMId = -1;
                }
                mPmRoleChatDic.Remove(delRoleId);
            }
            if (serializable_pm.ContainsKey(delRoleId))
            {
                serializable_pm.Remove(delRoleId);
            }
            serializeXml_pm();
            if (serializable_pm.Count <= 0)
            {
                delXml();
            }
            Common.facade.SendNotification("mv_del_talk_role_succ");
        }

        /// <summary>
        /// Empties the message list but keeps the conversation entry. Because serializable_pm holds
        /// the same object, the rewritten file reflects the cleared list.
        /// </summary>
        public void clearRolePm(long clearRoleId)
        {
            if (mPmRoleChatDic.ContainsKey(clearRoleId))
            {
                mPmRoleChatDic[clearRoleId].listChat.Clear();
            }
            serializeXml_pm();
            Common.facade.SendNotification("mv_clear_talk_role_succ");
        }


        public void DoChatListAsk(int type)
        {
        }

        void onSendPrivateChatBack(RemoteMessageVO data)
        {
            GS2CSendPrivateChatBack msg = data.MsgData as GS2CSendPrivateChatBack;
            if (data.ErrorCode == 0)
            {
                Common.facade.SendNotification("mv_send_private_chat_succ");
            }
        }

        public void DoSendPrivateChatAsk(long mmId, string content)
        {
            Common.gServer.SendMsg(new C2GSSendPrivateChatAsk(mmId, content), false);
        }

        /// <summary>
        /// Id of the currently open private conversation, or -1 for none. Every path that removes a
        /// conversation resets it when it matches.
        /// </summary>
        public long pmMMId = -1;


        /*
         * 
         * 以下聊天相关
         * 
         */

        void onChatback(RemoteMessageVO data)
        {
            GS2CChatBack msg = data.MsgData as GS2CChatBack;
            if (data.ErrorCode == 0)
            {
                Common.facade.SendNotification("mv_chat_back_succ");
            }
        }

        public void DoChatAsk(string content, int tunnel)
        {
            Common.gServer.SendMsg(new C2GSChatAsk(content, tunnel), false);
        }


	    /// <summary>
	    /// An empty list sends no request.
	    /// </summary>
	    private void DoSendPmReceiveIdsAsk(List<long> chatIds)
	    {
	        if (chatIds.Count > 0)
	        {
                Common.gServer.SendMsg(new C2GSReceiveListAsk(chatIds), false);
	        }
	    }

	    private void onSendPmReceiveIdsBack(RemoteMessageVO data)
	    {
	    }
    }

	/// <summary>
	/// One private conversation. Its public fields are what XmlSerializer writes to and reads from
	/// the per-login file.
	/// </summary>
	public class ChatPmRoleVO
	{
	    public long mmId;
	    public MMInfoVO mm_info;
	    public int showTipNum = 0;
	    public bool isTalkTo = false;
		public List<ChatVO> listChat = new List<ChatVO>();
		public long lastTalkToTick = 0;
		public int pm_zd = 0;
	    public string avatar_k = string.Empty;
	    public bool lastIsFollow = false;

		/// <summary>
		/// Starts the conversation with this single message. mmId is set to the sender, and
		/// updatePmMsg overrides it with the partner's id.
		/// </summary>
		public static ChatPmRoleVO Parse(ChatVO chatVO)
		{
			ChatPmRoleVO svo = new ChatPmRoleVO();
			svo.mmId = chatVO.mmId;
			svo.showTipNum = 0;
			svo.isTalkTo = false;
			svo.listChat.Clear();
			svo.listChat.Add(chatVO);
			svo.lastTalkToTick = chatVO.time;
			svo.lastIsFollow = false;
		    svo.mm_info = chatVO.mm_info;
			return svo;
		}

		/// <summary>
		/// lastTalkToTick of -1 ranks this empty conversation below any real message time when an
		/// entry is chosen for eviction.
		/// </summary>
		public static ChatPmRoleVO Parse(RoleInfoVO roleInfoVO)
		{
			ChatPmRoleVO svo = new ChatPmRoleVO();
			svo.mmId = roleInfoVO.mmId;
			svo.showTipNum = 0;
			svo.isTalkTo = false;
			svo.listChat.Clear();
			svo.lastTalkToTick = -1;
			svo.lastIsFollow = roleInfoVO.is_follow;
		    svo.mm_info = roleInfoVO.mminfo;
		    return svo;
		}

        public static ChatPmRoleVO Parse(FriendVO friendVO)
        {
            ChatPmRoleVO svo = new ChatPmRoleVO();
            svo.mmId = friendVO.mmId;
            svo.mm_info = friendVO.mm_info;
            svo.showTipNum = 0;
            svo.isTalkTo = false;
            svo.listChat.Clear();
            svo.lastTalkToTick = -1;
            svo.lastIsFollow = false;
            return svo;
        }
	}

    /// <summary>
    /// One chat or broadcast message. tunnel picks the channel: 1 world, 2 system, 3 horn, 4
    /// private, as used by the handlers above.
    /// </summary>
    public class ChatVO
    {
        public long chatId;
        public int tunnel;
        public string nick = string.Empty;
        public string content = string.Empty;
        public long time;
        public string showtime = string.Empty;
        public long mmId;
        public long talk_to_roleId;
        public long talk_to_mmId;
        public MMInfoVO mm_info;
        public bool isself = false;

        public ChatVO()
        {

        }

        /// <summary>
        /// Removes newlines, tabs and carriage returns so the text shows on one line. System
        /// messages (tunnel 2) get the localized m_sys_tip prefix. mm_info comes from the cache
        /// only for non-negative sender ids and is left null otherwise.
        /// </summary>
        public static ChatVO Parse(StChat st)
        {
            ChatVO vo = new ChatVO();
            vo.chatId = st.chatId;
            vo.content = st.content;
            vo.content = vo.content.Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty);

            vo.tunnel = st.tunnel;
            if (st.tunnel == 2)
            {
                vo.content = Lang.Get("m_sys_tip") + ":" + vo.content;
            }
            vo.time = st.time;
            vo.showtime = string.Empty;

            vo.mmId = st.sendMMId;
            vo.talk_to_roleId = st.receiveroleId;
            vo.talk_to_mmId = st.receiveMMId;
            //获取玩家信息
            if (vo.mmId >= 0)
            {
                vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
            }
            else
            {
                vo.mm_info = null;
            }
            return vo;
        }

        /// <summary>
        /// Broadcasts carry the sender's nick but no chat id or recipient, so chatId and the
        /// talk_to fields keep their default of 0. No system prefix is added here.
        /// </summary>
        public static ChatVO Parse(StBroadCast st)
        {
            ChatVO vo = new ChatVO();
            vo.nick = st.nickName;
            vo.content = st.content;
            vo.content = vo.content.Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty);

            vo.tunnel = st.tunnel;
            vo.time = st.time;
            vo.showtime = string.Empty;

            vo.mmId = st.mmId;
            //获取玩家信息
            if (vo.mmId >= 0)
            {
                vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
            }
            else
            {
                vo.mm_info = null;
            }
            return vo;
        }
    }

	/// <summary>
	/// One top-of-screen tip: the message, its display length lastTime, and lastTick, the real-time
	/// moment it started.
	/// </summary>
	public class HornTipVO
	{
		public ChatVO chatvo;
		public int lastTime;
		public float lastTick;
	}

/*
 * 
 * 以下宝箱相关
 * 
 */

/// <summary>
/// 数据模块
/// </summary>
public class ChestModel : Model, INoticeResponder
{
    public const string NAME = "ChestModel";

    /// <summary>
    /// After a successful list reply this always holds exactly four entries, index 0 for slot 1
    /// through index 3 for slot 4, with placeholders for empty slots.
    /// </summary>
    private List<ChestVO> mChestList = new List<ChestVO>();
    private int mHYD;
    /// <summary>
    /// Set while building the list when a box in the unlocked state is met during the search for a
    /// different slot.
    /// </summary>
    private bool mIs_has_other_unlock = false;

    public ChestModel()
    {
        Common.facade.RegisterResponder(this);
    }

    public List<ChestVO> chestList
    {
        get { return mChestList; }
    }

    public int hyd
    {
        get { return mHYD; }
    }

    private IList<string> _noticeList = new[]
	    {
	        "remote_notice_HomePageBoxListBack",
            "remote_notice_HomePageBoxDaoJiShiBack",
	        "remote_notice_HomePageBoxRewardBack",
            "remote_notice_MagicBoxRewardBack"
	    };

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    private List<RewardDropVO> mRewardList = new List<RewardDropVO>();
    public List<RewardDropVO> rewardList
    {
        get { return mRewardList; }
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "remote_notice_HomePageBoxListBack":
                onHomePageBoxListBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_HomePageBoxDaoJiShiBack":
                onHomePageBoxDaoJiShiBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_HomePageBoxRewardBack":
                onHomePageBoxRewardBack(note.Body as RemoteMessageVO);
                break;
            case "remote_notice_MagicBoxRewardBack":
                onMagicBoxRewardBack(note.Body as RemoteMessageVO);
                break;
        }
    }

    /// <summary>
    /// The parsed rewards travel as the notification body and are not kept in the model.
    /// </summary>
    void onMagicBoxRewardBack(RemoteMessageVO data)
    {
        GS2CMagicBoxRewardBack msg = data.MsgData as GS2CMagicBoxRewardBack;
        if (data.ErrorCode == 0)
        {
            List<RewardDropVO> temp = new List<RewardDropVO>();
            for (int i = 0; i < msg.rewards.Count; i++)
            {
                temp.Add(RewardDropVO.Parse(msg.rewards[i]));
            }
            Common.facade.SendNotification("mv_buy_magic_box_reward_succ", temp);
        }
    }

    public void DoMagicBoxRewardAsk(int id)
    {
        Common.gServer.SendMsg(new C2GSMagicBoxRewardAsk(id), false);
    }

    /// <summary>
    /// Same pattern as the magic box reply: rewards are parsed and passed in the notification body.
    /// </summary>
    void onHomePageBoxRewardBack(RemoteMessageVO data)
    {
        GS2CHomePageBoxRewardBack msg = data.MsgData as GS2CHomePageBoxRewardBack;
        if (data.ErrorCode == 0)
        {
            List<RewardDropVO> temp = new List<RewardDropVO>();
            for (int i = 0; i < msg.rewards.Count; i++)
            {
                temp.Add(RewardDropVO.Parse(msg.rewards[i]));
            }
            Common.facade.SendNotification("mv_homepage_box_reward_succ", temp);
        }
    }

    public void DoHomePageBoxRewardAsk(int idx)
    {
        Common.gServer.SendMsg(new C2GSHomePageBoxRewardAsk(idx), false);
    }

    /// <summary>
    /// Error code 805 gets its own notification; any other error code sends nothing.
    /// </summary>
    void onHomePageBoxDaoJiShiBack(RemoteMessageVO data)
    {
        GS2CHomePageBoxDaoJiShiBack msg = data.MsgData as GS2CHomePageBoxDaoJiShiBack;
        if (data.ErrorCode == 0)
        {
            Common.facade.SendNotification("mv_homepage_box_dao_ji_shi_succ");
        }
        else if (data.ErrorCode == 805)
        {
            Common.facade.SendNotification("mv_homepage_box_dao_ji_shi_other_open");
        }
    }

    public void DoHomePageBoxDaoJiShiAsk(int idx)
    {
        Common.gServer.SendMsg(new C2GSHomePageBoxDaoJiShiAsk(idx), false);
    }

    public bool is_has_other_unlock
    {
        get { return mIs_has_other_unlock; }
    }

    /// <summary>
    /// For each slot 1 to 4, the boxes are scanned in order until one has that slot index; the scan
    /// stops there. A box passed over in that scan that is unlocked sets the flag. For example,
    /// with boxes [slot 1 unlocked, slot 2], the search for slot 2 passes the slot 1 box and sets
    /// it.
    /// </summary>
    void onHomePageBoxListBack(RemoteMessageVO data)
    {
        GS2CHomePageBoxListBack msg = data.MsgData as GS2CHomePageBoxListBack;
        if (data.ErrorCode == 0)
        {
            mChestList.Clear();
            mIs_has_other_unlock = false;
            for (int j = 1; j < 5; j++)
            {
                bool hasGet = false;
                for (int i = 0; i < msg.StHomePageBoxList.Count; i++)
                {
                    // Each box is parsed again on every slot search, which includes its
                    // static-data lookup.
                    ChestVO vo = ChestVO.Parse(msg.StHomePageBoxList[i]);
                    if (vo.idx == j)
                    {
                        mChestList.Add(vo);
                        hasGet = true;
                        break;
                    }
                    else
                    {
                        if (vo.state == ChestVO.state_unlock)
                        {
                            mIs_has_other_unlock = true;
                        }
                    }
                }
                // A slot no box claims gets an empty placeholder, so positions in mChestList stay
                // aligned with slot numbers.
                if (!hasGet)
                {
                    ChestVO zerovo = ChestVO.ParseNone();
                    mChestList.Add(zerovo);
                }
            }
            Common.facade.SendNotification("mv_get_homepage_box_list_succ");
        }
    }

    public void DoHomePageBoxListAsk()
    {
        Common.gServer.SendMsg(new C2GSHomePageBoxListAsk(), false);
    }
}

public class ChestVO
{
    public bool isEmpty;
    public int id;
    public int idx;
    public int state;
    public int leftTime;
    public int rmb;
    public ChestStaticVO localvo;

    /// <summary>
    /// The state values compared against StHomePageBox.state; only state_unlock is tested in this
    /// file.
    /// </summary>
    public const int state_locked = 1;
    public const int state_unlock = 4;
    public const int state_open = 2;

    public ChestVO()
    {

    }

    public static ChestVO Parse(StHomePageBox st)
    {
        ChestVO vo = new ChestVO();
        vo.isEmpty = false;
        vo.id = st.boxId;
        vo.idx = st.addressId;
        vo.state = st.state;
        vo.leftTime = st.leftTime;
        vo.rmb = st.rmb;
        vo.localvo = StaticDataModel.getChestStaticVOById(st.boxId);
        return vo;
    }

    /// <summary>
    /// Only isEmpty is set, so the other fields keep their defaults of 0 and localvo stays null.
    /// </summary>
    public static ChestVO ParseNone()
    {
        ChestVO vo = new ChestVO();
        vo.isEmpty = true;
        return vo;
    }
}
