/// <summary>
/// A fighter's state as the server sends it in playerState (FighterVO.e_player_state_*). none is
/// only the start value before the first state.
/// </summary>
public enum ERoleState
{
	none = -100,
	unknow = -1,
	onplane = 0,
	dumping = 1
}

/// <summary>
/// Chat tabs; the values are the chat tunnel numbers.
/// </summary>
public enum EChatTab
{
	world = 1,
	sys = 2,
	horn = 3,
	pm = 4
}

/// <summary>
/// BattleItemVO.type: 2 equipment, 3 treasure chest, 4 supply box.
/// </summary>
public enum EBattleItemType
{
	equip = 2,
	treasurechest = 3,
	fbbox = 4,
	box = 4
}

/// <summary>
/// Follow actions sent to FriendModel.DoGuanzhuAsk.
/// </summary>
public enum EGUANZHU_ACTION
{
	CANCEL = 0,
	FOLLOW = 1
}

public class MailEnum
{
	/// <summary>
	/// MailVO.state: unread or read.
	/// </summary>
	public enum mail_state
	{
		weidu = 0,
		yidu = 1
	}
}

public class MeetingEnum
{
	/// <summary>
	/// mm_sex as stored in the player info; 0 shows the man sprite.
	/// </summary>
	public enum sex
	{
		man = 0
	}
}

/// <summary>
/// The store page to open.
/// </summary>
public enum EStoreType
{
	role,
	dj,
	magicbox,
	freezuan
}

/// <summary>
/// Room type from the server (GS2CStartBattleBack.roomType); only cast and shown as a number.
/// </summary>
public enum ERoomType
{
}

/// <summary>
/// Rank categories of the rank window.
/// </summary>
public enum rankType
{
	win,
	mei_li,
	lv,
	flower,
	kill,
	fans,
	duanwei
}

/// <summary>
/// Rank periods; the value goes to the game server in C2GSGetRankAsk and C2GSKillRankAsk.
/// </summary>
public enum subTabType
{
	day = 0,
	week = 1,
	month = 2,
	all = 3
}

/// <summary>
/// Friend list tabs.
/// </summary>
public enum EFriendType
{
	hufen,
	follow,
	fans,
	enemy,
	pingbi
}

/// <summary>
/// Tabs of the social window.
/// </summary>
public enum ESocialType
{
	info,
	photo,
	season,
	head,
	kuang,
	meili
}

/// <summary>
/// Tabs of the charm popup.
/// </summary>
public enum ESocialMeiLiTab
{
	meili_rank,
	flower_recode
}

/// <summary>
/// Login tabs: verify code or password.
/// </summary>
public enum ELoginTab
{
	msg,
	pwd
}

/// <summary>
/// Head tabs: system heads or the player's own pictures.
/// </summary>
public enum EChangeHeadTab
{
	sys,
	diy
}

/// <summary>
/// Skin store tabs: all skins or the owned ones.
/// </summary>
public enum storeSubTabType
{
	all,
	own
}

/// <summary>
/// Inspector setting of TerrainConfig; nothing reads it.
/// </summary>
public enum E_Hide_Type
{
}

/// <summary>
/// Inspector setting of TerrainConfig; nothing reads it.
/// </summary>
public enum E_Shade_Type
{
}
