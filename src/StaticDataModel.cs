/*
 * Loads a fixed list of CSV tables one at a time through Common.res, then parses them into static
 * lookup tables that the rest of the game reads through the static getters and public
 * dictionaries. LoadAllCsv queues sixteen table names and starts the chain. Each load callback
 * stores a CSVReader under the queued name, advances mCSVLoadStep and requests the next table;
 * after the last one, onAllCSVsLoadOver runs every parse method in turn. Any failure sends
 * "GM_FILE_LOAD_ERR" and stops the chain, whether it is a missing asset, a reader that throws or a
 * row that does not parse; only a full pass sends "csvs_load_succ". The row classes below each
 * turn one CSV row into a typed object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Core;


/// <summary>
/// 本地数据相关模块
/// </summary>
public class StaticDataModel: Model , INoticeResponder
{
	/// <summary>
	/// The constructor registers this model with the facade as a responder, but the note list it
	/// reports is empty, so NotifyHandler has no cases to handle.
	/// </summary>
	public StaticDataModel()
	{
		Common.facade.RegisterResponder(this);
	}
	
	/// <summary>
	/// 玩家角色等级表
	/// </summary>
	private static Dictionary<int ,long> mStaticRoleExpDic = new Dictionary<int, long>();
	public const string NAME = "StaticDataModel";

	/// <summary>
	/// Returns the exp value for a level from the "role" table. It returns -1 when the level has no
	/// row, and also when called before the tables are parsed.
	/// </summary>
	public static long getStaticRoleExpByLv(int lv)
	{
		if (StaticDataModel.mStaticRoleExpDic.ContainsKey(lv))
		{
			return StaticDataModel.mStaticRoleExpDic[lv];
		}

		return -1;
	}
	
	/// <summary>
	/// 所有显示文字表 自有key -desc
	/// </summary>
	public static Dictionary<string, string> mLangDic = new Dictionary<string, string>();
	/// <summary>
	/// Maps an error code to its text and is filled from the "errorCode" table. The http table
	/// below has the same shape and is read by getHttpErrorCodeVO.
	/// </summary>
	private static Dictionary<int, string> errorCodeVODic = new Dictionary<int, string>();
	private static Dictionary<int, string> httpErrorCodeVODic = new Dictionary<int, string>();
	
	/// <summary>
	/// An unknown code does not throw: the text for "unknown_err" is joined with the number, so
	/// code 42 gives that text followed by "42".
	/// </summary>
	public static string getErrorCodeVO(int id)
	{
		if (errorCodeVODic.ContainsKey(id))
		{
			return errorCodeVODic[id];
		}

        return Lang.Get("unknown_err") + id;
	}

	public static string getHttpErrorCodeVO(int id)
	{
		if (httpErrorCodeVODic.ContainsKey(id))
		{
			return httpErrorCodeVODic[id];
		}

        return Lang.Get("unknown_err") + id;
	}
	
	/// <summary>
	/// Keyed by skin id from the "skin" table; StoreModel builds its skin list from this
	/// dictionary's values.
	/// </summary>
	public static Dictionary<int, AvatarStaticVO> mStaticAvatarVODic = new Dictionary<int, AvatarStaticVO>();

	/// <summary>
	/// An id with no row falls back to the entry with id 10001. If that row is also absent, the
	/// indexer throws KeyNotFoundException.
	/// </summary>
	public static AvatarStaticVO getStaticAvatarVO(int id)
	{
		if (mStaticAvatarVODic.ContainsKey(id))
		{
			return mStaticAvatarVODic[id];
		}

		return mStaticAvatarVODic[10001];
	}

	/// <summary>
	/// Filled with each skin row's picId in the same loop that fills mStaticAvatarVODic, so it
	/// holds only pictures named in the skin table.
	/// </summary>
	public static HashSet<string> mLocalPicHashSet = new HashSet<string>();

	public static bool hasPicLocal(string picId)
	{
		bool hasIt = false;
		if (mLocalPicHashSet.Contains(picId))
		{
			hasIt = true;
			return hasIt;
		}

		return hasIt;
	}
	
	
	/// <summary>
	/// 赛季表
	/// </summary>
	public static Dictionary<int, SeasonStaticVO> mStaticSeasonDic = new Dictionary<int, SeasonStaticVO>();
	/// <summary>
	/// Unlike the skin, shop, equip, weapon and chest getters, this one and getActivityById return
	/// null for an unknown id, so callers must check the result.
	/// </summary>
	public static SeasonStaticVO getStaticSeasonVOById(int id)
	{
		if (mStaticSeasonDic.ContainsKey(id))
		{
			return mStaticSeasonDic[id];
		}
		return null;
	}
	
	/// <summary>
	/// 头环表
	/// </summary>
	public static Dictionary<int, StaticKuangVO> mStaticKuangDic = new Dictionary<int, StaticKuangVO>();
	
	/// <summary>
	/// 商店道具表
	/// </summary>
	public static Dictionary<int, ItemShopStaticVO> mStaticItemShopDic = new Dictionary<int, ItemShopStaticVO>();
	/// <summary>
	/// An unknown id falls back to the row with id 1. getStaticEquipVOById, getWeaponById and
	/// getChestStaticVOById do the same, and each throws if its row 1 is missing.
	/// </summary>
	public static ItemShopStaticVO getItemShopStaticVOById(int id)
	{
		if (mStaticItemShopDic.ContainsKey(id))
		{
			return mStaticItemShopDic[id];
		}
		return mStaticItemShopDic[1];
	}
	
	/// <summary>
	/// 分享描述表
	/// </summary>
	public static Dictionary<int, string> mStaticShareDescDic = new Dictionary<int, string>();
	
	/// <summary>
	/// 每日签到表
	/// </summary>
	public static Dictionary<int, DailySignStaticVO> mStaticDailySignDic = new Dictionary<int, DailySignStaticVO>();
	/// <summary>
	/// Keyed by each row's day, like mStaticDailySignDic, not by its id.
	/// </summary>
	public static Dictionary<int, SignCountStaticVO> mStaticSignCountDic = new Dictionary<int, SignCountStaticVO>();
	
	private static Dictionary<int, ActivityStaticVO> mStaticActivityDic = new Dictionary<int, ActivityStaticVO>();
	public static ActivityStaticVO getActivityById(int id)
	{
		if (mStaticActivityDic.ContainsKey(id))
		{
			return mStaticActivityDic[id];
		}
		
		return null;
	}
	
	public static Dictionary<int, EquipStaticVO> mStaticEquipDic = new Dictionary<int, EquipStaticVO>();
	public static EquipStaticVO getStaticEquipVOById(int id)
	{
		if (mStaticEquipDic.ContainsKey(id))
		{
			return mStaticEquipDic[id];
		}
		
		return mStaticEquipDic[1];
	}
	
	private static Dictionary<int, WeaponStaticVO> mStaticWeaponDic = new Dictionary<int, WeaponStaticVO>();
	public static WeaponStaticVO getWeaponById(int id)
	{
		if (mStaticWeaponDic.ContainsKey(id))
		{
			return mStaticWeaponDic[id];
		}

		return mStaticWeaponDic[1];
	}
	
	private static Dictionary<int, ChestStaticVO> mStaticChestDic = new Dictionary<int, ChestStaticVO>();
	public static ChestStaticVO getChestStaticVOById(int id)
	{
		if (mStaticChestDic.ContainsKey(id))
		{
			return mStaticChestDic[id];
		}
		
		return mStaticChestDic[1];
	}

	public static Dictionary<int, StaticMagicBoxVO> mStaticMagicBoxDic = new Dictionary<int, StaticMagicBoxVO>();
	
	/// <summary>
	/// 确保所有的CSV加载完毕
	/// </summary>
	private int mCSVLoadStep = 0;
	/// <summary>
	/// Holds table names in load order. mCSVLoadStep indexes the one being loaded and only moves
	/// forward, one step per successful load.
	/// </summary>
	private List<string> mWaitToLoadCSVs = new List<string>();
	
	/// <summary>
	/// Stores loaded readers keyed by table name. The parse methods look up their table here by the
	/// same names LoadAllCsv queues, so renaming a table means changing it in both places.
	/// </summary>
	private Dictionary<string, CSVReader> m_dictCSVs = new Dictionary<string, CSVReader>();

	public IList<string> NotificationList()
	{
		return _noticeList;
	}
	
	private IList<string> _noticeList = new string[]
	{
	};

	public void NotifyHandler(INotification note)
	{
	}
	
	
	/// <summary>
	/// The order of these names sets the load order; the parse order is fixed separately in
	/// onAllCSVsLoadOver. Adding a table means queueing its name here and adding a parse call
	/// there.
	/// </summary>
	public void LoadAllCsv()
	{
		mWaitToLoadCSVs.Add("lang");
		mWaitToLoadCSVs.Add("role");
		mWaitToLoadCSVs.Add("errorCode");
		mWaitToLoadCSVs.Add("httpErrorCode");
		mWaitToLoadCSVs.Add("skin");
		mWaitToLoadCSVs.Add("season");
		mWaitToLoadCSVs.Add("touhuan");
		mWaitToLoadCSVs.Add("itemShop");
		mWaitToLoadCSVs.Add("shareDesc");
		mWaitToLoadCSVs.Add("newSign");
		mWaitToLoadCSVs.Add("signCountReward");
		mWaitToLoadCSVs.Add("activity");
		mWaitToLoadCSVs.Add("equip");
		mWaitToLoadCSVs.Add("weapons");
		mWaitToLoadCSVs.Add("NormalBox");
		mWaitToLoadCSVs.Add("magicBox");
		loadNextCSVFile();
	}
	
	private void loadNextCSVFile()
	{
		// Reads the name at the current step. Only the callback below moves the chain on, so just
		// one request is outstanding at a time.
		string waitLoad = mWaitToLoadCSVs[mCSVLoadStep];
		Common.res.GetCSV(waitLoad, delegate(UnityEngine.Object csvOb) 
		                         	{
		                         		// A null asset never reaches onOneCSVLoaded; it is reported
		                         		// as a load error and nothing further advances.
		                         		if (csvOb)
		                         		{
		                         			onOneCSVLoaded((object)csvOb);
		                         		}
		                         		else
		                         		{
		                         			Common.facade.SendNotification("GM_FILE_LOAD_ERR");
		                         		}
		                         	} );
	}
	
	/// <summary>
	/// Follows the same flow as the object overload below, but builds the reader from raw bytes and
	/// overwrites any reader already stored under that name.
	/// </summary>
	private void onOneCSVLoaded(byte[] bytes)
	{
		string ccsvType = mWaitToLoadCSVs[mCSVLoadStep];

		try
		{
			m_dictCSVs[ccsvType] = new CSVReader(bytes);
		}
		catch
		{
			Common.facade.SendNotification("GM_FILE_LOAD_ERR");
			return;
		}
		// The step equals Count - 1 only for the last queued name. With sixteen names that is step
		// 15, after which parsing starts instead of another load.
		if (mCSVLoadStep == mWaitToLoadCSVs.Count - 1)
		{
			onAllCSVsLoadOver();
		}
		else
		{
			//这里对应前面  监听并且调一次
			mCSVLoadStep++;
			loadNextCSVFile();
		}
	}
	
	private void onOneCSVLoaded(object csvOb)
	{
		string ccsvType = mWaitToLoadCSVs[mCSVLoadStep];

		try
		{
			// Dictionary.Add throws if the name is already stored, and that exception is caught
			// here just like a reader failure.
			m_dictCSVs.Add(ccsvType, new CSVReader(ccsvType, csvOb));
		}
		catch
		{
			// On failure the step is not advanced and no further load is requested, so the chain
			// ends at this table.
			Common.facade.SendNotification("GM_FILE_LOAD_ERR");
			return;
		}
		if (mCSVLoadStep == mWaitToLoadCSVs.Count - 1)
		{
			onAllCSVsLoadOver();
		}
		else
		{
			//这里对应前面  监听并且调一次
			mCSVLoadStep++;
			loadNextCSVFile();
		}
	}
	
	/// <summary>
	/// Parsing starts only after every table has loaded. Any exception from a parse, such as a bad
	/// number or a duplicate key, skips the remaining parses and the "csvs_load_succ" note, while
	/// tables parsed before it keep their new contents.
	/// </summary>
	private void onAllCSVsLoadOver()
	{
		//lang配置
		try
		{
			parseLangCSV();
			parseRoleExpCSV();
			parseErrorCodeCSV();
			parseHttpErrorCodeCSV();
			//配置
			parseSkinCSV();
			
			//配置
			parseSeasonCSV();
			
			//配置
			parseKuangCSV();
			
			//配置
			parseItemShopCSV();
			
			//配置
			parseShareDescCSV();
			
			//配置
			parseDailySginCSV();
			
			//配置
			parseSginCountCSV();
			
			//配置
			parseActivityCSV();
			
			//配置
			parseEquipCSV();
			
			//配置
			parseWeaponsCSV();
			
			//配置
			parseChsetCSV();
			
			parseMagicBoxCSV();
		}
		catch
		{
			Common.facade.SendNotification("GM_FILE_LOAD_ERR");
			return;
		}

		Common.facade.SendNotification("csvs_load_succ");
	}

	void parseMagicBoxCSV()
	{
		// Every parse method reads rows 1 through GetNum inclusive and clears its dictionary
		// first, so a second pass replaces the old contents rather than adding to them. A
		// duplicate key within one table makes Add throw.
		CSVReader readCSV = m_dictCSVs["magicBox"];
		int total = readCSV.GetNum();
		mStaticMagicBoxDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			StaticMagicBoxVO vo = StaticMagicBoxVO.Parse(readCSV, i);
			mStaticMagicBoxDic.Add(vo.id, vo);
		}
	}
	
	void parseChsetCSV()
	{
		CSVReader readCSV = m_dictCSVs["NormalBox"];
		int total = readCSV.GetNum();
		mStaticChestDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			ChestStaticVO vo = ChestStaticVO.Parse(readCSV, i);
			mStaticChestDic.Add(vo.id, vo);
		}
	}
	
	void parseWeaponsCSV()
	{
		CSVReader readCSV = m_dictCSVs["weapons"];
		int total = readCSV.GetNum();
		mStaticWeaponDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			WeaponStaticVO vo = WeaponStaticVO.Parse(readCSV, i);
			mStaticWeaponDic.Add(vo.id, vo);
		}
	}
	
	void parseEquipCSV()
	{
		CSVReader readCSV = m_dictCSVs["equip"];
		int total = readCSV.GetNum();
		mStaticEquipDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			EquipStaticVO vo = EquipStaticVO.Parse(readCSV, i);
			mStaticEquipDic.Add(vo.id, vo);
		}
	}
	
	void parseActivityCSV()
	{
		CSVReader readCSV = m_dictCSVs["activity"];
		int total = readCSV.GetNum();
		mStaticActivityDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			ActivityStaticVO vo = ActivityStaticVO.Parse(readCSV, i);
			mStaticActivityDic.Add(vo.id, vo);
		}
	}
	
	void parseDailySginCSV()
	{
		CSVReader readCSV = m_dictCSVs["newSign"];
		int total = readCSV.GetNum();
		mStaticDailySignDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			DailySignStaticVO vo = DailySignStaticVO.Parse(readCSV, i);
			// Rows are keyed by day, so two rows with the same day make Add throw, which ends
			// parsing with a load error.
			mStaticDailySignDic.Add(vo.day, vo);
		}
	}
	
	void parseSginCountCSV()
	{
		CSVReader readCSV = m_dictCSVs["signCountReward"];
		int total = readCSV.GetNum();
		mStaticSignCountDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			SignCountStaticVO vo = SignCountStaticVO.Parse(readCSV, i);
			mStaticSignCountDic.Add(vo.day, vo);
		}
	}
	
	void parseShareDescCSV()
	{
		CSVReader dailyTaskReadCSV = m_dictCSVs["shareDesc"];
		int total = dailyTaskReadCSV.GetNum();
		mStaticShareDescDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			ShareDescStaticVO vo = ShareDescStaticVO.Parse(dailyTaskReadCSV, i);
			// Only the desc text is kept; the ShareDescStaticVO itself is dropped once the row is
			// read.
			mStaticShareDescDic.Add(vo.id, vo.desc);
		}
	}
	
	void parseItemShopCSV()
	{
		CSVReader dailyTaskReadCSV = m_dictCSVs["itemShop"];
		int total = dailyTaskReadCSV.GetNum();
		mStaticItemShopDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			ItemShopStaticVO vo = ItemShopStaticVO.Parse(dailyTaskReadCSV, i);
			mStaticItemShopDic.Add(vo.id, vo);
		}
	}
	
	void parseKuangCSV()
	{
		CSVReader readCSV = m_dictCSVs["touhuan"];
		int total = readCSV.GetNum();
		mStaticKuangDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			StaticKuangVO vo = StaticKuangVO.Parse(readCSV, i);
			mStaticKuangDic.Add(vo.id, vo);
		}
	}
	
	void parseSeasonCSV()
	{
		CSVReader readCSV = m_dictCSVs["season"];
		int total = readCSV.GetNum();
		mStaticSeasonDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			SeasonStaticVO vo = SeasonStaticVO.Parse(readCSV, i);
			mStaticSeasonDic.Add(vo.id, vo);
		}
	}
	
	void parseSkinCSV()
	{
		// The skin dictionary and the picture set are both cleared before the loop so that they
		// stay in step with the same rows.
		mStaticAvatarVODic.Clear();
		mLocalPicHashSet.Clear();
		CSVReader readCSV = m_dictCSVs["skin"];
		int total = readCSV.GetNum();
		for (int i = 1; i <= total; i++)
		{
			AvatarStaticVO vo = AvatarStaticVO.Parse(readCSV, i);
			mStaticAvatarVODic.Add(vo.id, vo);
			mLocalPicHashSet.Add(vo.picId);
		}
	}

	void parseRoleExpCSV()
	{
		CSVReader readCSV = m_dictCSVs["role"];
		int total = readCSV.GetNum();
		mStaticRoleExpDic.Clear();
		for (int i = 1; i <= total; i++)
		{
			// Level and exp come straight from the "lv" and "exp" columns, with exp parsed as a
			// long.
			mStaticRoleExpDic.Add(int.Parse(readCSV.GetTableValue(i, "lv")), long.Parse(readCSV.GetTableValue(i, "exp")));
		}
	}
	
	void parseLangCSV()
	{
		CSVReader langCSV = m_dictCSVs["lang"];
		
		int total = langCSV.GetNum();
		mLangDic.Clear();

		for (int i = 1; i <= total; ++i)
		{
			// Keys are the "id" column exactly as written, with no trimming or conversion.
			mLangDic.Add(langCSV.GetTableValue(i, "id"), langCSV.GetTableValue(i, "desc"));
		}
	}
	
	void parseErrorCodeCSV()
	{
		CSVReader codeCSV = m_dictCSVs["errorCode"];
		
		int total = codeCSV.GetNum();
		errorCodeVODic.Clear();

		for (int i = 1; i <= total; ++i)
		{
			errorCodeVODic.Add(int.Parse(codeCSV.GetTableValue(i, "errorcode")), codeCSV.GetTableValue(i, "desc"));
		}
	}
	
	void parseHttpErrorCodeCSV()
	{
		CSVReader codeCSV = m_dictCSVs["httpErrorCode"];
		
		int total = codeCSV.GetNum();
		httpErrorCodeVODic.Clear();

		for (int i = 1; i <= total; ++i)
		{
			httpErrorCodeVODic.Add(int.Parse(codeCSV.GetTableValue(i, "errorcode")), codeCSV.GetTableValue(i, "desc"));
		}
	}
}
/// <summary>
/// Holds one row of the activity table. Every numeric column goes through int.Parse, so an empty
/// cell throws.
/// </summary>
public class ActivityStaticVO
{
	public int id;
	public int sortId;
	public string name = string.Empty;
	public string content = string.Empty;
	public string timeContent = string.Empty;
	
	public ActivityStaticVO()
	{
	}

	public static ActivityStaticVO Parse(CSVReader csv, int i)
	{
		return new ActivityStaticVO()
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			name = csv.GetTableValue(i, "name"),
			content = csv.GetTableValue(i, "content"),
			sortId = int.Parse(csv.GetTableValue(i, "sortId")),
			timeContent = csv.GetTableValue(i, "timeContent")
		};
	}
}
public class AvatarStaticVO
{
	public int id;
	public int sortId;
	public int modelId;
	public int dropType = -1;
	public int time = -1;
	public int star;
	public string name = string.Empty;
	public string picId = string.Empty;
	/// <summary>
	/// 商店购买对于需要的花费类型 1-金币 2-钻石
	/// </summary>
	public int costType;
	/// <summary>
	/// 花费 和costType一起确定花费
	/// </summary>
	public int cost;
	public int combineCoin;
	public int pieces;
	public string desc = string.Empty;
	public bool isXianShi;
	public bool isNew;

	public AvatarStaticVO()
	{
	}

	/// <summary>
	/// Only id and model use int.Parse and can throw. The other numbers use TryParse, which writes
	/// 0 on failure, so an empty "time" or "drop" cell gives 0 rather than the -1 field default.
	/// </summary>
	public static AvatarStaticVO Parse(CSVReader csv, int i)
	{
		AvatarStaticVO vo = new AvatarStaticVO();
		
		vo.id = int.Parse(csv.GetTableValue(i, "id"));
		vo.name = csv.GetTableValue(i, "name");
		vo.picId = csv.GetTableValue(i, "picId");
		vo.modelId = int.Parse(csv.GetTableValue(i, "model"));
		int.TryParse(csv.GetTableValue(i, "sortId"), out vo.sortId);
		
		int.TryParse(csv.GetTableValue(i,"time"), out vo.time);
		int.TryParse(csv.GetTableValue(i, "drop"), out vo.dropType);
		
		int.TryParse(csv.GetTableValue(i, "star"), out vo.star);
		int.TryParse(csv.GetTableValue(i, "combineCoin"), out vo.combineCoin);
		int.TryParse(csv.GetTableValue(i, "suipianNum"), out vo.pieces);

        // The cost cell has the form "type,amount": "2,50" gives costType 2 and cost 50. An empty
        // cell sets both to -1, while a single value with no comma leaves both at 0.
        string t_costInfo = csv.GetTableValue(i, "cost");
        if (t_costInfo != string.Empty)
		{
			string[] t_Costs = t_costInfo.Split(',');
			if (t_Costs.Length > 1)
			{
				vo.costType = int.Parse(t_Costs[0]);
				vo.cost = int.Parse(t_Costs[1]);
			}
		}
		else
		{
			vo.costType = -1;
			vo.cost = -1;
		}

        vo.desc = csv.GetTableValue(i, "content");
		// Any non-empty xianshi cell counts as true, but isnew is true only for the exact text
		// "1".
		vo.isXianShi = csv.GetTableValue(i, "xianshi") != string.Empty;
		vo.isNew = csv.GetTableValue(i, "isnew") == "1";
		
		return vo;
	}
}
public class ChestStaticVO
{
	public int id;
	public string name;
	public int time;
	public string desc;
	public int total_rmb;

	public ChestStaticVO()
	{
	}

	public static ChestStaticVO Parse(CSVReader csv, int i)
	{
		ChestStaticVO vo = new ChestStaticVO();
		vo.id = int.Parse(csv.GetTableValue(i, "id"));
		vo.name = csv.GetTableValue(i, "name");
		vo.time = int.Parse(csv.GetTableValue(i, "time"));
		vo.desc = csv.GetTableValue(i, "desc");
		// Price is charged per started hour. A time of 5400 seconds gives 5400 / 3600 = 1.5, which
		// rounds up to 2, so a price of 30 yields total_rmb 60.
		vo.total_rmb = UnityEngine.Mathf.CeilToInt(vo.time * 1f / 3600) * int.Parse(csv.GetTableValue(i, "price"));
		return vo;
	}
}
public class DailySignStaticVO
{
	public int id;
	public int day;
	public RewardDropVO reward;
	public bool isdouble;//是否双倍

	public DailySignStaticVO()
	{
	}

	public static DailySignStaticVO Parse(CSVReader csv, int i)
	{
		DailySignStaticVO vo = new DailySignStaticVO();
		vo.id = int.Parse(csv.GetTableValue(i, "id"));
		vo.day = int.Parse(csv.GetTableValue(i, "day"));
		String rewardInfo = csv.GetTableValue(i, "reward");
		// The reward cell must be "type,id,num". Split always returns at least one part, so this
		// check always passes, and a cell with fewer than three parts makes the indexing throw,
		// ending parsing with a load error.
		String[] t_Rewards = rewardInfo.Split(',');
		if (t_Rewards.Length > 0)
		{
			vo.reward = new RewardDropVO();
			vo.reward.type = int.Parse(t_Rewards[0]);
			vo.reward.id = int.Parse(t_Rewards[1]);
			vo.reward.num = int.Parse(t_Rewards[2]);
		}
		int tmp = 0;
		int.TryParse(csv.GetTableValue(i, "double"), out tmp);
		// Only a "double" value of exactly 1 sets isdouble; empty or unparsable cells read as 0.
		vo.isdouble = tmp == 1? true : false;
		
		return vo;
	}
}
public class EquipStaticVO
{
	/// <summary>
	/// These values name the codes used in type and effType; Parse does not check rows against
	/// them.
	/// </summary>
	public static int mequip_type_bu_chang_qi = 1;
	public static int mequip_type_kuo_rong_dan_jia = 2;
	public static int mequip_type_miao_zhun_jing = 3;
	public static int mequip_type_tou_kui = 4;
	public static int mequip_type_fang_dan_yi = 5;
	public static int mequip_type_bei_bao = 6;
	public static int mequip_type_xue_bao = 7;

	public static int eeffect_type_ming_zhong = 1;
	public static int eeffect_type_dan_jia_rong_liang = 2;
	public static int eeffect_type_bao_ji = 3;
	public static int eeffect_type_sheng_ming = 4;
	public static int eeffect_type_jian_shang = 5;
	public static int eeffect_type_rong_liang = 6;
	public static int eeffect_type_sheng_ming_hui_fu = 7;

	public int id;
	public string name = string.Empty;
	public int type;
	public int lv;
	public int effType;
	public float eValue;
	public string desc = string.Empty;

	public EquipStaticVO()
	{
	}

	/// <summary>
	/// eValue is stored in hundredths, so a cell of 150 becomes 1.5f. The description is read from
	/// the column "dec".
	/// </summary>
	public static EquipStaticVO Parse(CSVReader csv, int i)
	{
		return new EquipStaticVO()
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			name = csv.GetTableValue(i, "name"),
			type = int.Parse(csv.GetTableValue(i, "type")),
			lv = int.Parse(csv.GetTableValue(i, "lv")),
			effType = int.Parse(csv.GetTableValue(i, "effType")),
			eValue = int.Parse(csv.GetTableValue(i, "eValue")) * 0.01f,
			desc = csv.GetTableValue(i, "dec")
		};
	}
}
public class ItemShopStaticVO
{
	public int id;
	public string name = string.Empty;
	public int type;
	public int price;
	public int costType;
	public string desc = string.Empty;
	public int lasttime = -1;
	public int isshowstore;//是否在商店显示

	public ItemShopStaticVO()
	{
	}

	/// <summary>
	/// Every numeric column uses int.Parse, including lasttime, so an empty store or lasttime cell
	/// throws rather than taking a default.
	/// </summary>
	public static ItemShopStaticVO Parse(CSVReader csv, int i)
	{
		return new ItemShopStaticVO()
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			type = int.Parse(csv.GetTableValue(i, "type")),
			price = int.Parse(csv.GetTableValue(i, "price")),
			costType = int.Parse(csv.GetTableValue(i, "coinType")),
			name = csv.GetTableValue(i, "name"),
			desc = csv.GetTableValue(i, "desc"),
			isshowstore = int.Parse(csv.GetTableValue(i, "store")),
			lasttime = int.Parse(csv.GetTableValue(i, "lasttime")),
		    
		};
	}
}
public class SeasonStaticVO
{
	public int id;
	public string rank = string.Empty;
	public int icon;
	public int score;
	public int jd_rank;
	public int tz_rank;
	public string desc = string.Empty;

	public SeasonStaticVO()
	{
	}

	public static SeasonStaticVO Parse(CSVReader csv, int i)
	{
		SeasonStaticVO vo = new SeasonStaticVO();
		
		vo.id = int.Parse(csv.GetTableValue(i, "id"));
		vo.rank = csv.GetTableValue(i, "rank");
		// icon and score use TryParse and become 0 when empty. The two jifenRequire columns are
		// required and fill jd_rank and tz_rank.
		int.TryParse(csv.GetTableValue(i, "icon"), out vo.icon);
		int.TryParse(csv.GetTableValue(i, "score"), out vo.score);
		vo.jd_rank = int.Parse(csv.GetTableValue(i, "jifenRequire1"));
		vo.tz_rank = int.Parse(csv.GetTableValue(i, "jifenRequire2"));
		vo.desc = csv.GetTableValue(i, "desc");
		
		return vo;
	}
}
public class ShareDescStaticVO
{
	public int id;
	public string desc = string.Empty;

	public ShareDescStaticVO()
	{
	}

	public static ShareDescStaticVO Parse(CSVReader csv, int i)
	{
		return new ShareDescStaticVO()
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			desc = csv.GetTableValue(i, "desc")
		};
	}
}
public class SignCountStaticVO
{
	public int id;
	public int day;
	public List<RewardDropVO> rewards = new List<RewardDropVO>();

	public SignCountStaticVO()
	{
	}

	public static SignCountStaticVO Parse(CSVReader csv, int i)
	{
		SignCountStaticVO vo = new SignCountStaticVO();
		vo.id = int.Parse(csv.GetTableValue(i, "id"));
		vo.day = int.Parse(csv.GetTableValue(i, "day"));
		vo.rewards.Clear();
		String rewardInfo = csv.GetTableValue(i, "reward");

		// The reward cell holds entries separated by ';', each of the form "type,id,num", so
		// "1,2,3;4,5,6" gives two rewards. Empty entries, such as the one after a trailing ';',
		// are skipped.
		String[] rewardsInfo = rewardInfo.Split(';');
		foreach (string each in rewardsInfo)
		{
			if (each != string.Empty)
			{
				string[] t_Rewards = each.Split(',');
				if (t_Rewards.Length > 0)
				{
					RewardDropVO t_Reward = new RewardDropVO();
					t_Reward.type = int.Parse(t_Rewards[0]);
					t_Reward.id = int.Parse(t_Rewards[1]);
					t_Reward.num = int.Parse(t_Rewards[2]);
					
					vo.rewards.Add(t_Reward);
				}
			}
		}
		return vo;
	}
}
public class StaticKuangVO
{
	public int id;
	public int sortId;
	public string picId = string.Empty;
	public string name = string.Empty;
	public string desc = string.Empty;

	public StaticKuangVO()
	{
	}

	public static StaticKuangVO Parse(CSVReader csv, int i)
	{
		return new StaticKuangVO
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			picId = csv.GetTableValue(i, "picId"),
			name = csv.GetTableValue(i, "name"),
			sortId = int.Parse(csv.GetTableValue(i, "sortId")),
			desc = csv.GetTableValue(i, "desc")
		};
	}
}
public class StaticMagicBoxVO
{
	public int id;
	public int icon;
	public string name;
	public int cost;
	public int costType;
	public string desc;

	public StaticMagicBoxVO()
	{
	}

	/// <summary>
	/// The price and coinType columns fill cost and costType.
	/// </summary>
	public static StaticMagicBoxVO Parse(CSVReader csv, int i)
	{
		return new StaticMagicBoxVO()
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			icon = int.Parse(csv.GetTableValue(i, "icon")),
			name = csv.GetTableValue(i, "name"),
			cost = int.Parse(csv.GetTableValue(i, "price")),
			costType = int.Parse(csv.GetTableValue(i, "coinType")),
			desc = csv.GetTableValue(i, "desc")
		};
	}
}
public class WeaponStaticVO
{
	public int id;
	public string name = string.Empty;
	public int subBullet;
	public float rateTime;
	public int range;
	public int angle;
	public int clipCapacity;
	public int clipTotal;
	public int damage;
	public int critical;
	public float reloadTime;

	public WeaponStaticVO()
	{
	}

	/// <summary>
	/// rateTime and reloadTime are stored in milliseconds and scaled to seconds, so 250 becomes
	/// 0.25f.
	/// </summary>
	public static WeaponStaticVO Parse(CSVReader csv, int i)
	{
		return new WeaponStaticVO
		{
			id = int.Parse(csv.GetTableValue(i, "id")),
			name = csv.GetTableValue(i, "name"),
			subBullet = int.Parse(csv.GetTableValue(i, "subBullet")),
			rateTime = int.Parse(csv.GetTableValue(i, "rateTime")) * 0.001f,
			range = int.Parse(csv.GetTableValue(i, "range")),
			angle = int.Parse(csv.GetTableValue(i, "angle")),
			clipCapacity = int.Parse(csv.GetTableValue(i, "clipCapacity")),
			clipTotal = int.Parse(csv.GetTableValue(i, "clipTotal")),
			damage = int.Parse(csv.GetTableValue(i, "damage")),
			critical = int.Parse(csv.GetTableValue(i, "critical")),
			reloadTime = int.Parse(csv.GetTableValue(i, "reloadTime")) * 0.001f
		};
	}
}
