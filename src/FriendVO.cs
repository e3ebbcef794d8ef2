/*
 * FriendVO holds one player entry, built from HTTP JSON or from a game-server StPlayer. BaseCache
 * is a lazily created single shared instance that maps mm ids to MMInfoVO. The StPlayer path reads
 * player details from it, and it can send an HTTP request for the details of several ids.
 */
using System.Collections.Generic;
using LitJson;

///新朋友的vo
public class FriendVO
{
    public FriendVO()
    {
    }
    public MMInfoVO mm_info;


    public long mmId;
    public long roleId = -1;
    public int lv;
    public static FriendVO Parse(JsonData jdata)
    {
        FriendVO vo = new FriendVO();
        // An empty object gives a default entry: mm_info null, mmId 0, roleId -1, lv 0. The JSON
        // path never sets roleId or lv.
        if (jdata.Count <= 0)
            return vo;

        vo.mm_info = MMInfoVO.Parse(jdata); 

        vo.mmId = vo.mm_info.mm_role_Id;
        return vo;
    }

    public static FriendVO Parse(StPlayer gsplayer)
    {
        FriendVO vo = new FriendVO();
        vo.mmId = gsplayer.mmId;
        vo.roleId = gsplayer.roleId;
        vo.lv = gsplayer.level;

        // Returns null when the id has not been cached yet.
        vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);

        return vo;
    }
}

public class BaseCache
{
    public BaseCache()
    {
    }

    private static BaseCache _instance = null;
    public static BaseCache Instance()
    {
        if (_instance == null)
        {
            _instance = new BaseCache();
            _instance.mmInfoDic.Clear();
        }
        return _instance;
    }

    public void clearCache()
    {
        mmInfoDic.Clear();
    }

    Dictionary<long, MMInfoVO> mmInfoDic = new Dictionary<long, MMInfoVO>();
    public void updateCache(MMInfoVO mvo)
    {
        if (mvo != null)
        {
            // Keyed by mm_role_Id; a later entry with the same id replaces the earlier one.
            mmInfoDic[mvo.mm_role_Id] = mvo;
        }
    }

    public MMInfoVO getMMPlayerInfoFromDicByMMId(long mmId)
    {
        if (mmInfoDic.ContainsKey(mmId))
            return mmInfoDic[mmId];
        return null;
    }

    public void DoHttpGetPlayerInfoAsk(List<long> mmIds)
    {
        // An empty id list returns without sending anything.
        if (mmIds.Count <= 0)
            return;
        HttpSendMsgVO msg = new HttpSendMsgVO();
        // playerIds is set to an empty JSON array before ids are added, so it is sent as an array
        // even if it holds one id.
        msg.json["playerIds"] = new JsonData();
        msg.json["playerIds"].SetJsonType(JsonType.Array);
        for (int i = 0; i < mmIds.Count; i++)
        {
            msg.json["playerIds"].Add(mmIds[i]);
        }
        msg.msgurl = "account/getPlayerInfo";
        Common.mm_http_clinet.SendMsg(msg);
    }
}
