/*
 * Keeps the client's battle session state and exchanges battle messages with the servers.
 * BattleModel registers with Common.facade when constructed, receives server replies through
 * NotifyHandler, updates its fields and fighter dictionary, and republishes the results as mv_
 * notifications for views. Requests go out either as message objects through gServer or
 * battleServer, or as hand-packed UDP packets built in one shared writer. The room id, host and
 * UDP port stored from the start-battle reply are what the enter-room requests send, and a
 * successful enter-room reply triggers the UDP enter packet. FastMoveDecoder and the VO classes
 * turn wire data into fighter, item and safe-area objects.
 */
using Game.FrameWork.Core;
using Game.FrameWork.Interfaces;
using GalleNo;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleModel : Model,INoticeResponder
{
	public const string NAME="BattleModel";
	private long mSelfRoleId;
	public long selfRoleId{get{return mSelfRoleId;}}

	private short mSelfFighterId;
	public short selfFighterId{get{return mSelfFighterId;}}

	private int mFighterStartTime;
	public int fighterStartTime{
		get{ return mFighterStartTime;}
	}
	/// <summary>
	/// Local realtimeSinceStartup captured when fighterStartTime arrives, so elapsed time since the
	/// server value is Time.realtimeSinceStartup minus this tick.
	/// </summary>
	public float m_fighter_start_tick=0f;
	
	/// <summary>
	/// Keyed by fighterId. It is cleared and rebuilt when the battle starts, extended or
	/// overwritten by join pushes, and shrunk only through removeRoleFromDic.
	/// </summary>
	Dictionary<short,FighterVO> mFighterDic=new Dictionary<short, FighterVO>();
	public Dictionary<short, FighterVO> fighterDic{get{ return mFighterDic;}}


	/// <summary>
	/// Holds 5005 until a successful start-battle reply replaces it with the server's UDPport.
	/// </summary>
	private int gameUDPPort=5005;
	
	private int mRoomState;
	public int roomState {get{ return mRoomState; }}

	private int mWatchNum;
	public int watchNum{ get{ return mWatchNum; } }

	/// <summary>
	/// Set to -1 when no UDP enter is pending; DoEnterRoomUdpAsk stamps it with the send time so
	/// callers can measure how long the reply takes.
	/// </summary>
	private float mSendUDPEnterRoom=-1f;
	public float sendUDPEnterRoom{ set{mSendUDPEnterRoom=value;} 
		get{ return mSendUDPEnterRoom;}
	}

	/// <summary>
	/// Cleared by DoEnterRoomUdpAsk and set again by the waiting-battle reply; the public setter
	/// lets other code mark the reply as received.
	/// </summary>
	private bool mUdpBack=true;
	public bool udpBack{ set{mUdpBack=value;} 
		get{ return mUdpBack;}
	}
	
	private bool mIsInBattle=false;
	public bool isInBattle{ get{return mIsInBattle;} }


	List<long> mRankList=new List<long>();
	public List<long> rankList {get{ return mRankList;}}

	List<int> mLenList=new List<int>();
	public List<int> lenList {get{ return mLenList;}}

	/// <summary>
	/// Half of the roomWidth sent in the waiting-battle reply, e.g. 300 becomes 150.
	/// </summary>
	private float m_room_half_width=150f;
	public float room_half_width { get { return m_room_half_width; }}

	private float m_plane_y=100f;
	public float plane_y { get { return m_plane_y;}}
	
	/// <summary>
	/// Written only by the start-battle reply; both enter-room requests send it, so they depend on
	/// that reply having arrived.
	/// </summary>
	private int roomId;
	public ERoomType lastRoomType;

	public BattleModel():base()
	{
		// Registration makes the facade deliver the notice names returned by NotificationList to
		// NotifyHandler.
		Common.facade.RegisterResponder (this);
	}

	/// <summary>
	/// One writer shared by every UDP send: each send clears it, writes a short opcode and the
	/// payload, then sends buff up to available, so two sends must not be built at once.
	/// </summary>
	GalleNo.GBinaryWriterFast udpWriter=new GBinaryWriterFast(100);
	
	/// <summary>
	/// 房间倒计时
	/// </summary>
	private int mRoomCoolDown;
	public int roolCoolDown{get{ return mRoomCoolDown;}}
	private float mRoomCoolDownTick;
	public float roomCoolDownTick{ get {return mRoomCoolDownTick;}}
	
	private int mPlayerWaitNum;
	public int playerWaitNum{get{ return mPlayerWaitNum; }}
	
	private int mPlayerMaxNum;
	public int playerMaxNum{ get{ return mPlayerMaxNum; }}

	private static Dictionary<string,int> ct;
	
	#region INoticeResponder implementation
	
	/// <summary>
	/// Names the facade routes to this model; NotifyHandler switches on the same strings, so a name
	/// must be added in both places to be handled.
	/// </summary>
	private IList<string> _noticeList = new List<string>{
		"csvs_load_succ",
		
		"remote_notice_GetMyAllRoleInfoBack",
		"remote_notice_ApplyBattleBack",
		"remote_notice_QuitApplyBattleBack",
		"remote_notice_StartBattleBack",
		"remote_notice_PlayerEnterRoomBack",
		"remote_notice_StartWattingBattleBack",
		"remote_notice_NewPlayersJoinIn",
		"remote_notice_BattleStartToJump",

		"remote_notice_FighterFrameUpdate",
		"remote_notice_SnakeWatherNum",
		"remote_notice_SafeAreaWarning",
		"remote_notice_RoomCurrentInfoBack",
		"remote_notice_PlayersMatchingQuit",
		"remote_notice_PlayerDead"
	};
	
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}
	
	/// <summary>
	/// Every handler reads data.ErrorCode without a null check, so note.Body must be a
	/// RemoteMessageVO for these names.
	/// </summary>
	public void NotifyHandler (INotification note)
	{
		switch (note.Type) {
			
			case "csvs_load_succ":
			{
				// Seeds local fighters only when the resource layer is in battle-test mode after
				// the CSV tables load.
				if(Common.res.isBattleTest)
				{
					test();
				}
				break;
			}
			
			case "remote_notice_GetMyAllRoleInfoBack":
			{
				onGetMyAllRoleInfoBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_ApplyBattleBack":
			{
				onApplyBattleBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_QuitApplyBattleBack":
			{
				onCancelBattleBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_StartBattleBack":
			{
				onStartBattleBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_PlayerEnterRoomBack":
			{
				onEnterRoomBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_StartWattingBattleBack":
			{
				onStartWattingBattleBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_NewPlayersJoinIn":
			{
				onNewPlayersJoinIn(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_BattleStartToJump":
			{
				onBattleStartToJump(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_SnakeWatherNum":
			{
				onSnakeWatherNum(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_SafeAreaWarning":
			{
				onSafeAreaWarning(note.Body as RemoteMessageVO);
				break;
			}
			
			case "remote_notice_RoomCurrentInfoBack":
			{
				onRoomCurrentInfoBack(note.Body as RemoteMessageVO);
				break;
			}
			case "remote_notice_PlayersMatchingQuit":
			{
				onPlayersMatchingQuit(note.Body as RemoteMessageVO);
				break;
			}
			
			case "remote_notice_PlayerDead":
			{
				onPlayerDead(note.Body as RemoteMessageVO);
				break;
			}
		}
	}
	#endregion

	private void onPlayersMatchingQuit(RemoteMessageVO data)
	{
		GS2CPlayersMatchingQuit msg=data.MsgData as GS2CPlayersMatchingQuit;
		
		if (data.ErrorCode == 0) 
		{
			Common.facade.SendNotification("mv_player_match_quit_push",msg.playerQuitList);
		}
	}

	/// <summary>
	/// Does nothing when the id is absent.
	/// </summary>
	public void removeRoleFromDic(short figherId)
	{
		if(mFighterDic.ContainsKey(figherId))
		{
			mFighterDic.Remove(figherId);
		}
	}

	/// <summary>
	/// Saves the server time with a local tick so a countdown can advance between pushes without
	/// another request.
	/// </summary>
	private void onRoomCurrentInfoBack(RemoteMessageVO data)
	{
		GS2CRoomCurrentInfoBack msg=data.MsgData as GS2CRoomCurrentInfoBack;
		
		if (data.ErrorCode == 0) 
		{
			mFighterStartTime=msg.time; 
			mPlayerWaitNum=msg.currentPlayerNum;
			mRoomState = msg.roomState;
			m_fighter_start_tick=Time.realtimeSinceStartup;
			Common.facade.SendNotification("mv_room_apply_info_back_push");
		}
	}



	SafeAreaVO mNextSafeAreaVO=new SafeAreaVO();

	public SafeAreaVO nextSafeAreaVO
	{ get{return mNextSafeAreaVO; }}

	/// <summary>
	/// Resets the existing object in place, so references already held elsewhere see the cleared
	/// values.
	/// </summary>
	public void clearSafeArea()
	{
		mNextSafeAreaVO.type=0;
		mNextSafeAreaVO.target=Vector3.zero;
		mNextSafeAreaVO.r=0f;
		mNextSafeAreaVO.waitingTime=0;
	}
	
	private void onSafeAreaWarning(RemoteMessageVO data)
	{
		GS2CSafeAreaWarning msg=data.MsgData as GS2CSafeAreaWarning;
		
		if (data.ErrorCode == 0) 
		{
			// Replaces the object instead of mutating it, so code that cached the old
			// nextSafeAreaVO keeps the old values.
			mNextSafeAreaVO=SafeAreaVO.Parse(msg);
			Common.facade.SendNotification("mv_safe_area_warning_push");
		}
	}
	
	private void onGetMyAllRoleInfoBack(RemoteMessageVO data)
	{
		GS2CGetMyAllRoleInfoBack msg=data.MsgData as GS2CGetMyAllRoleInfoBack;
		
		if (data.ErrorCode == 0) 
		{
			mSelfRoleId=msg.myRole.roleId;
		}
	}
	
	private void onSnakeWatherNum(RemoteMessageVO data)
	{
		GS2CSnakeWatherNum msg=data.MsgData as GS2CSnakeWatherNum;
		
		if (data.ErrorCode == 0) 
		{
			mWatchNum = msg.watcherNum;
			Common.facade.SendNotification("mv_snake_wather_num_push");
		}
	}

	private void onPlayerDead(RemoteMessageVO data)
	{
		GS2CPlayerDead msg=data.MsgData as GS2CPlayerDead;

		if (data.ErrorCode == 0) 
		{
			// Packs the result for the death view; total is the room's maxNum from the
			// waiting-battle reply.
			Hashtable ht=new Hashtable ();

			ht["rank"]=msg.rank;
			ht["killNum"]=msg.killNum;
			ht["exp"]=msg.exp;
			ht["coin"]=msg.coin;
			ht["isChiji"]=msg.isChiji;
			ht["total"]=mPlayerMaxNum;
			// Marks the local player as out of the battle before the view is notified.
			mIsInBattle = false;
			Common.facade.SendNotification("mv_player_dead_succ",ht);
		}
	}

	public void DoFighterJumpAsk()
	{
		Common.battleServer.SendMsg (new C2GSFighterJumpAsk (),false);
	}
	
	private void onBattleStartToJump(RemoteMessageVO data)
	{
		GS2CBattleStartToJump msg=data.MsgData as GS2CBattleStartToJump;
		
		if (data.ErrorCode == 0) 
		{
			Hashtable ht=new Hashtable ();
			ht["onPlaneNum"]=msg.onPlaneNum;
			ht["planeDirX"]=msg.planeX;
			ht["planeDirY"]=msg.planeY;
			Common.facade.SendNotification("mv_battle_start_to_jump_push",ht);
		}
	}

	/// <summary>
	/// Pushes only the ids of the fighters just added, so views can create those fighters without
	/// rebuilding the rest.
	/// </summary>
	private void onNewPlayersJoinIn(RemoteMessageVO data)
	{
		GS2CNewPlayersJoinIn msg=data.MsgData as GS2CNewPlayersJoinIn;
		
		if (data.ErrorCode == 0) 
		{
			List<short> newPids=new List<short> ();
			for(int i=0;i<msg.newPlayerList.Count;i++)
			{
				FighterVO vo=FighterVO.Parse(msg.newPlayerList[i]);
				
				if(vo.fighterId==mSelfFighterId)
				{
					vo.isSelf=true;
				}
				else
				{
					vo.isSelf=false;
				}
				
				newPids.Add(vo.fighterId);
				
				// The indexer overwrites an existing entry with the same fighterId instead of
				// throwing.
				mFighterDic[vo.fighterId]=vo;
			}


			Common.facade.SendNotification("mv_new_players_join_in_push",newPids);
		}
	}
	
	private void onStartWattingBattleBack(RemoteMessageVO data)
	{
		GS2CStartWattingBattleBack msg=data.MsgData as GS2CStartWattingBattleBack;
		
		// Resets the UDP handshake markers and records the local ids first, because the loop below
		// compares each parsed fighter against mSelfFighterId.
		if (data.ErrorCode == 0) 
		{
			mUdpBack=true;
			mSendUDPEnterRoom=-1f;
			mIsInBattle=true;


			mSelfRoleId=msg.roleId;
			mSelfFighterId=msg.fighterId;
			mPlayerMaxNum = msg.maxNum;
			
			m_plane_y=msg.planeHeight;
			m_room_half_width=msg.roomWidth*0.5f;

			// Fighters and safe area from an earlier match are dropped before the new list is
			// loaded.
			mFighterDic.Clear();
			clearSafeArea();
			for(int i=0;i<msg.playerList.Count;i++)
			{
				FighterVO vo=FighterVO.Parse(msg.playerList[i]);

				if(vo.fighterId==mSelfFighterId)
				{
					vo.isSelf=true;
				}
				else
				{
					vo.isSelf=false;
				}

				mFighterDic[vo.fighterId]=vo;
			}
			Common.facade.SendNotification("mv_start_watting_battle_push");
		}
	}

	/// <summary>
	/// Success moves on to the UDP handshake; error codes 304 and 605 are both reported as the room
	/// having ended, and other errors produce no notification.
	/// </summary>
	private void onEnterRoomBack(RemoteMessageVO data)
	{
		if (data.ErrorCode == 0) 
		{
			DoEnterRoomUdpAsk();
		} 
		else if(data.ErrorCode==304 || data.ErrorCode==605)
		{
			Common.facade.SendNotification("mv_room_has_end");
		}
	}

	//进入房间，告诉房间，当前角色通告了
	public void DoEnterRoomAsk()
	{
		Common.battleServer.SendMsg(new C2GSPlayerEnterRoomAsk(roomId,mSelfRoleId),false);
	}
	
	private void onStartBattleBack(RemoteMessageVO data)
	{
		GS2CStartBattleBack msg=data.MsgData as GS2CStartBattleBack;
		
		if (data.ErrorCode == 0) 
		{
			// Stores the connection data that DoEnterRoomAsk, DoEnterRoomUdpAsk and the battle
			// server connection use.
			gameUDPPort = msg.UDPport;
			
			Common.battle_host=msg.serverIP;
			Common.battle_port=msg.port;
			lastRoomType=(ERoomType)msg.roomType;
			roomId=msg.roomId;
			
			Common.facade.SendNotification("mv_start_battle_back");
		}
	}

	private void onCancelBattleBack(RemoteMessageVO data)
	{
		if (data.ErrorCode == 0) {
			Common.facade.SendNotification ("mv_cancel_battle_back");
		}
	}


	public void DoCancelBattleAsk()
	{
		Common.battleServer.SendMsg(new C2GSQuitApplyBattleAsk(),false);
	}
	
	private void onApplyBattleBack(RemoteMessageVO data)
	{
		
		GS2CApplyBattleBack msg=data.MsgData as GS2CApplyBattleBack;
		
		if (data.ErrorCode == 0) 
		{
			Common.facade.SendNotification("mv_apply_battle_back");
		}
		else
		{
			Common.facade.SendNotification("mv_apply_battle_fail");
		}
	}
	
	/// <summary>
	/// The apply request goes through gServer, while cancel and enter-room requests go through
	/// battleServer.
	/// </summary>
	public void DoApplyBattleAsk ()
	{
		Common.gServer.SendMsg(new C2GSApplyBattleAsk(),false);
	}

	/// <summary>
	/// Connects the UDP client to the stored host and port, then sends opcode 10001 with role id (8
	/// bytes), room id (4 bytes) and a client version short of 1.
	/// </summary>
	public void DoEnterRoomUdpAsk()
	{
		{
			mSendUDPEnterRoom = Time.realtimeSinceStartup;
			mUdpBack=false;
			Common.gUdpServer.Connect(Common.battle_host,gameUDPPort);	
			udpWriter.Clear();
			udpWriter.WriteShort(10001);//notDefine里调用，无法同步版本
			udpWriter.WriteInt64(mSelfRoleId);
			udpWriter.WriteInt32(roomId);
			udpWriter.WriteShort(1);//clientVersion
			Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
		}
	}


	#region syn_local
	/// <summary>
	/// Opcode 10003 packet: weapon byte, a direction as two shorts of x and z times 100, a byte
	/// count of target fighter ids with the ids, then the aimed fighter id.
	/// </summary>
	public void DoUdpFireAsk(FighterVO playervo,Vector3 faceTo)
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10003);//notDefine里调用，无法同步版本
		udpWriter.WriteByte((byte)playervo.weapon_use_id);
		// With several bullet directions the facing vector is sent; otherwise the first bullet
		// direction is, so the list must hold at least one entry or the index throws.
		if(playervo.bulletShortList.Count>1)//多发子弹情况
		{
			udpWriter.WriteShort((short)(faceTo.x*100f));
			udpWriter.WriteShort((short)(faceTo.z*100f));	
		}
		else//默认或者单发子弹后者UZI类型子弹情况
		{
			udpWriter.WriteShort((short)(playervo.bulletShortList[0].x*100f));
			udpWriter.WriteShort((short)(playervo.bulletShortList[0].z*100f));
		}

		// The count is cast to a byte, so a list longer than 255 wraps, e.g. 260 writes 4 and
		// sends only the first four ids.
		byte len=(byte)(playervo.bulletSendTOGSFighterIdList.Count);
		udpWriter.WriteByte(len);
		for(int i=0;i<len;i++)
		{
			udpWriter.WriteShort(playervo.bulletSendTOGSFighterIdList[i]);
		}
		udpWriter.WriteShort(playervo.aimTargetFighterId);
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}

	public void DoUdpShootActAsk(byte act)
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10008);//notDefine里调用，无法同步版本
		udpWriter.WriteByte(act);
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}

	public void DoUdpPickWeaponAsk(List<short> equips)
	{
		byte len=(byte)(equips.Count);
		// A byte can only be zero here, so an empty list sends nothing; a count of 256 also casts
		// to 0 and sends nothing.
		if(len<=0)
		{
			return ;
		}
		udpWriter.Clear();
		udpWriter.WriteShort(10005);//notDefine里调用，无法同步版本
		udpWriter.WriteByte(len);
		for(int i=0;i<len;i++)
		{
			udpWriter.WriteShort(equips [i]);
		}
		
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}

	/// <summary>
	/// Opcode 10002 packet: x and z in hundredths as shorts, then 1 or 0 for blink; e.g. pos.x
	/// 12.345 becomes 1234 since the cast truncates.
	/// </summary>
	public void DOUdpMovePosAsk(Vector3 pos,bool isBlink=false)
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10002);//notDefine里调用，无法同步版本
		// Coordinates beyond about 327.67 units do not fit in a short after scaling by 100.
		short x=(short)(pos.x*100f);
		short y=(short)(pos.z*100f);
		
		
		udpWriter.WriteShort(x);
		udpWriter.WriteShort(y);
		byte blink=isBlink?(byte)1:(byte)0;
		udpWriter.WriteByte(blink);
		{
			Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
		}
	}

	
	
	/// <summary>
	/// 打开宝箱
	/// </summary>
	public void DoUdpOpenChestAsk(short itemId)
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10006);//notDefine里调用，无法同步版本
		udpWriter.WriteShort(itemId);
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}
	#endregion
	
	/// <summary>
	/// Only stores the input direction, mapping the 2D input's y onto world z with no vertical
	/// part; nothing is sent here.
	/// </summary>
	public void playerMovePos(FighterVO self,Vector2 dir)
	{
		self.m_client_speeddir.x = dir.x;
		self.m_client_speeddir.z = dir.y;
		self.m_client_speeddir.y = 0f;
	}

	public void useUdpHpAsk()
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10007);//notDefine里调用，无法同步版本
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}
	
	public void DoPingAsk()
	{
		udpWriter.Clear();
		udpWriter.WriteShort(20000);//notDefine里调用，无法同步版本
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}
	
	public void DoUdpBlinkAsk()
	{
		udpWriter.Clear();
		udpWriter.WriteShort(10009);//notDefine里调用，无法同步版本
		Common.gUdpServer.Send(udpWriter.buff,udpWriter.available);
	}

	#region 本地测试用数据 独立测试场景

	/// <summary>
	/// Builds a standalone match with two fighters, the first being the local one, then opens the
	/// loading window as a real battle start would.
	/// </summary>
	public void test()
	{
		mSelfRoleId=1;
		mSelfFighterId=1;
		mFighterStartTime=Mathf.CeilToInt(1);
		m_fighter_start_tick=Time.realtimeSinceStartup;

		mFighterDic.Clear();
		FighterVO vo=new FighterVO ();
		vo.playerState=FighterVO.e_player_state_ground;
		vo.roleId=1;
		vo.weapon_use_id=1;
		vo.fighterId=1;
		vo.role_pos_3d=new Vector3(0,0,0);
		vo.nick="xiaobai";
		vo.avatarId=10001;
		
		if(vo.fighterId==mSelfFighterId)
		{
			vo.isSelf=true;
		}
		else
		{
			vo.isSelf=false;
		}
		vo.equips=new List<PlayeItemVO>();
		mFighterDic.Add(vo.fighterId,vo);
		
		
		FighterVO vo2=new FighterVO ();
		vo2.roleId=2;
		vo2.fighterId=2;
		vo2.nick="xiaobai2";
		vo2.avatarId=10001;
		vo2.role_pos_3d=new Vector3(0,0,0);
		vo2.isSelf=false;
		vo2.equips=new List<PlayeItemVO>();
		mFighterDic.Add(vo2.fighterId,vo2);
		
		
		
		Common.ui.SwitchWin("UI/Battle/SwitchSceneLoading",null,true,false);
	}
	#endregion
}

/// <summary>
/// Reads per-fighter records from a battle frame. Each method consumes exactly the same bytes
/// whether or not a FighterVO is given, so an unknown fighter is skipped without losing alignment
/// for the next one.
/// </summary>
public class FastMoveDecoder
{
	public static FighterVO playerParse(FighterVO vo,GBinaryReader reader, short fighterId)
	{
		// The skipped fields are weapon, state and the x, z and y positions, in the order the else
		// branch reads them.
		if(vo==null)
		{
			reader.ReadShort();//weapon_use_id
			reader.ReadShort();//player state	
			reader.ReadShort();
			reader.ReadShort();	
			reader.ReadShort();
			
		}
		else
		{
			vo.fighterId=fighterId;
			vo.weapon_use_id=reader.ReadShort();
			vo.playerState=reader.ReadShort();//player state
			
			vo.role_pos_3d.x=reader.ReadShort()*0.01f;//pos x
			vo.role_pos_3d.z=reader.ReadShort()*0.01f;
			vo.role_pos_3d.y=reader.ReadShort()*0.01f;//pos y
		}
		return vo;
	}
	/// <summary>
	/// Record layout: x, z, y shorts; fire byte, followed when 1 by target x, z, aim id and weapon
	/// byte; action byte; hit count byte, the hit shorts and, when the count is above zero, an hp
	/// byte; blink byte.
	/// </summary>
	public static FighterVO playerMoveParse(FighterVO vo,GBinaryReader reader)
	{
		if(vo==null)
		{
			reader.ReadShort();	
			reader.ReadShort();
			reader.ReadShort();
			byte fireOut=reader.ReadByte();
			if(fireOut==1)									//发射开始
			{
				reader.ReadShort();
				reader.ReadShort();
				reader.ReadShort();
				reader.ReadByte();
			}
			reader.ReadByte();
			
			int hpNum=reader.ReadByte();
			if(hpNum>0)
			{
				for(int i=0;i<hpNum;i++)
				{
					reader.ReadShort();
				}
				
				reader.ReadByte();
			}
			reader.ReadByte();
		}
		else
		{

			// The previous position is copied before the new one is written so the movement
			// direction can be taken from their difference.
			Vector3 lastPos=Vector3.zero;
			lastPos.Set(vo.role_pos_3d.x,vo.role_pos_3d.y,vo.role_pos_3d.z);

			vo.role_pos_3d.x=reader.ReadShort()*0.01f;//pos x
			vo.role_pos_3d.z=reader.ReadShort()*0.01f;
			vo.role_pos_3d.y=reader.ReadShort()*0.01f;//pos y
			
		

			byte fireOut=reader.ReadByte();//发射开始
			if(!vo.isSelf)
			{
				vo.isfireOut=fireOut;
			}
			// Only remote fighters get facing, firing, action and blink from the server; the local
			// fighter keeps its own input, though its position and hp are still overwritten.
			if(!vo.isSelf)
			{
				Vector3 d_m=vo.role_pos_3d-lastPos;
				vo.move_To=new Vector2(d_m.x,d_m.z);
				vo.move_To.Normalize();
			}

			// The weapon byte goes through the weapon_use_id setter, so cur_weapon_used and
			// player_shot_angle are updated before the spread below reads them.
			if(fireOut==1)									//发射开始
			{

				Vector3 targetPos=Vector3.zero;
				targetPos.x=reader.ReadShort()*0.01f;
				targetPos.z=reader.ReadShort()*0.01f;
				targetPos.Normalize();
				targetPos.y=0;
				vo.aimTargetFighterId=reader.ReadShort();
				vo.weapon_use_id=reader.ReadByte();
				if(!vo.isSelf)
				{
					vo.face_To=new Vector2(targetPos.x,targetPos.z);
					vo.bulletShortList.Clear();
					int atk=vo.cur_weapon_used.subBullet;//一次发射的子弹数量
					if(atk<=1)
					{
						vo.bulletShortList.Add(targetPos);
					}
					else
					{
						// Spreads atk bullets evenly across minus to plus player_shot_angle; for
						// an angle of 15 and 3 bullets the step is 15, giving -15, 0 and 15
						// degrees around the aim direction.
						float minus=(vo.player_shot_angle*2f)/(atk-1);
						for(int i=0;i<atk;i++)
						{
							Vector3 dd=MyTools.V3RotateAround(targetPos, Vector3.up, -vo.player_shot_angle+minus*i);
							dd.Normalize();
							dd.y=0;
							vo.bulletShortList.Add(dd);	
						}
					}
				}
			}
			else if(!vo.isSelf)
			{
				// Without a shot, a remote fighter faces its movement direction, and keeps its old
				// facing when it did not move.
				if(vo.move_To!=Vector2.zero)
				vo.face_To=vo.move_To;
			}

			byte act=reader.ReadByte();
			if(!vo.isSelf)
			{
				if(act==1)
				{
					vo.loadingState=1;
				}
				vo.shootAct=act;
			}
			
			// An hp byte follows only when hits are listed; e.g. 75 becomes 0.75, and -1 marks a
			// frame with no hit data.
			int hpNum=reader.ReadByte();
			if(hpNum>0)
			{
				vo.hitHps.Clear();
				for(int i=0;i<hpNum;i++)
				{
					vo.hitHps.Add(reader.ReadShort());
				}
				vo.hp_percent=reader.ReadByte()*0.01f;
			}
			else
			{
				vo.hp_percent=-1;
			}
			
			int gd=reader.ReadByte();
			

			if(!vo.isSelf)
			{
				if(gd==1)
				{
					vo.is_blink=true;
				}
				else
				{
					vo.is_blink=false;
				}
			}

			// Only jumping and plane fighters keep their height; everyone else is placed at y 0
			// whatever was sent.
			if(vo.playerState != FighterVO.e_player_state_jumping && vo.playerState != FighterVO.e_player_state_plane)
			{
				vo.role_pos_3d.y=0f;
			}

		}
		return vo;
	}
}

public class BattleItemVO
{
	public BattleItemVO ()
	{
	}
	public short itemId;
	public short type;
	public short baseId;
	public Vector3 pos=Vector3.zero;
	public WeaponStaticVO local_weapon;
	public EquipStaticVO local_equip;

	/// <summary>
	/// Reads five shorts: id, type, base id, then x and z in hundredths, with y fixed at 0.
	/// </summary>
	public static BattleItemVO Parse(GBinaryReader reader)
	{
		BattleItemVO vo=new BattleItemVO ();
		vo.itemId=reader.ReadShort();
		vo.type=reader.ReadShort();
		vo.baseId=reader.ReadShort();
		vo.pos.x = reader.ReadShort() * 0.01f;
		vo.pos.z = reader.ReadShort() * 0.01f;
		vo.pos.y = 0f;

		// Type 0 looks up weapon data and type 2 equipment data; other types get neither lookup.
		if(vo.type==0)
		{
			vo.local_weapon = StaticDataModel.getWeaponById(vo.baseId);
		}
		else if(vo.type==2)
		{
			vo.local_equip = StaticDataModel.getStaticEquipVOById(vo.baseId);
		}
		return vo;
	}
}

public class FighterVO
{
	public long roleId;
	public string nick=string.Empty;
	public short fighterId;

	public WeaponStaticVO cur_weapon_used;

	public int avatarId;

	public bool isSelf;


	
	public int playerState;
	
	public Vector3 role_pos_3d=Vector3.zero;
	
	private short m_weapon_use_id;
	public short weapon_use_id
	{	
		get
		{ 
			return m_weapon_use_id;	
		}
		// Repeating the current id returns early, so the static lookup and shot angle refresh
		// happen only on a change; ids of zero or below mean no weapon.
		set
		{
			//判断武器是否变更
			if (m_weapon_use_id == value)
			{
				return;
			} 
			
			//武器更新
			m_weapon_use_id = value;
			//判断是否存在装备中
			if (m_weapon_use_id > 0)
			{
				cur_weapon_used = StaticDataModel.getWeaponById(m_weapon_use_id);
				setPlayerShotRange();
			} 
			else
			{
				cur_weapon_used = null;
			}
		}
	}

	/// <summary>
	/// Copies the shot spread angle from the current weapon, or 0 when none is equipped.
	/// </summary>
	public void setPlayerShotRange()
	{
		if (cur_weapon_used == null)
		{
			player_shot_angle = 0;
			return;
		}
		float angle = cur_weapon_used.angle;
		this.player_shot_angle = angle;
	}

	
	//方向
	public Vector3 m_client_speeddir=Vector3.zero;
	
	public Vector2 face_To=Vector2.zero;
	public Vector2 move_To=Vector2.zero;
	public List<Vector3> bulletShortList=new List<Vector3>();
	public const int e_player_state_wait = -1;		//准备阶段
	public const int e_player_state_plane = 0;		//在飞机上
	public const int e_player_state_jumping = 1;	//正在跳伞
	public const int e_player_state_ground = 2;		//正常地面移动与射击
	public List<short> bulletSendTOGSFighterIdList=new List<short>();
	public short aimTargetFighterId=-1;				//射击所瞄准的目标ID，如果不是，应该是-1
	
	public List<short> hitHps=new List<short>();
	public float hp_percent=-1f;
	
	public List<PlayeItemVO> equips=new List<PlayeItemVO>();
	
	public byte loadingState=0;//装弹状态
	public byte shootAct=0;
	public byte isfireOut=0;//是否开枪

	public byte downState=0;//是否倒下
	public float player_shot_angle;

	public bool is_blink=false;

	/// <summary>
	/// Fills identity fields only; isSelf, position and weapon are set by callers and later frames,
	/// and a skinId of -1 is replaced with 10001.
	/// </summary>
	public static FighterVO Parse(StFighterPlayer st)
	{
		FighterVO vo=new FighterVO ();
		vo.roleId=st.roleId;
		vo.fighterId=st.fighterId;
		vo.nick =st.nickname;
		vo.avatarId =st.skinId;
		if(vo.avatarId==-1)
		{
			vo.avatarId=10001;
		}
		return vo;
	}
}

public class PlayeItemVO
{
	public PlayeItemVO ()
	{
	}
	public short baseId;
	public EquipStaticVO local_equip;

	public int idx;
	
	
	/// <summary>
	/// Fills and returns the object that was passed in; an id of -1 clears the equipment, other ids
	/// trigger a static lookup.
	/// </summary>
	public static PlayeItemVO ParseEquip(PlayeItemVO vo,short id,int idx)
	{
		if(id==-1)
		{
			vo.baseId=id;
			vo.local_equip=null;
		}
		else
		{
			vo.baseId=id;
			vo.local_equip=StaticDataModel.getStaticEquipVOById(id);
		}
		vo.idx=idx;
		return vo;
	}	
}

public class SafeAreaVO
{
	public short type;
	public Vector3 target=Vector3.zero;
	public float r;
	public short waitingTime;
	
	public SafeAreaVO ()
	{
	}

	public const int safe_area_type_new=0;
	public const int safe_area_type_start=1;
	public const int safe_area_type_end=2;

	/// <summary>
	/// Server values are hundredths, and targetY maps onto world z; e.g. targetX 5000 and r 2500
	/// give x 50 and radius 25.
	/// </summary>
	public static SafeAreaVO Parse(GS2CSafeAreaWarning st)
	{
		return new SafeAreaVO (){type=st.type,target=new Vector3(st.targetX*0.01f,0,st.targetY*0.01f),r=st.r*0.01f,waitingTime=st.waitingTime};
	}
}

/// <summary>
/// Plain property bag for one placed scene object: prefab, transform, box collider size and centre,
/// and per-object flags.
/// </summary>
public class TerrainConfigVO
{
	public TerrainConfigVO ()
	{
	}
	public string prefab_name{set;get;}
	public int idx{set;get;}
	public float pos_x{set;get;}
	public float pos_y{set;get;}
	public float pos_z{set;get;}
	
	public float scale_x{set;get;}
	public float scale_y{set;get;}
	public float scale_z{set;get;}
	
	public float rotaion_x{set;get;}
	public float rotaion_y{set;get;}
	public float rotaion_z{set;get;}
	
	public float box_center_x{set;get;}
	public float box_center_y{set;get;}
	public float box_center_z{set;get;}
	
	public float box_size_x{set;get;}
	public float box_size_y{set;get;}
	public float box_size_z{set;get;}
	
	public int hide_type{set;get;}
	public int shade_type{set;get;}
	public int isgrass{set;get;}
}
