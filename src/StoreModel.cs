/*
 * Keeps the player's skin list and chip inventory in step with game-server replies. Each Do...Ask
 * method sends one request through Common.gServer, and the reply arrives as a note whose type
 * NotifyHandler maps to a handler. A handler acts only when the reply's ErrorCode is 0: it updates
 * the cached lists and sends a notification so views can refresh. For any other code nothing
 * changes and nothing is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Core;

/// <summary>
/// 商城相关模块
/// </summary>
public class StoreModel: Model , INoticeResponder
{
	public StoreModel()
	{
		Common.facade.RegisterResponder(this);
	}
	
	public const string NAME = "StoreModel";
	
	private List<PiecesVO> mPiecesPkgList = new List<PiecesVO>();
	public List<PiecesVO> piecesPkgList
	{
		get
		{
			return mPiecesPkgList;
		}
	}
	
	private IList<string> _noticeList = new string[]
	{
		"remote_notice_GetSkinListBack",
		"remote_notice_BuySkinBack",
		"remote_notice_EquipSkinBack",
		"remote_notice_ChipListBack",
		"remote_notice_ComposeChipBack",
		"remote_notice_BuyItemShopBack"
	};

	public IList<string> NotificationList()
	{
		return _noticeList;
	}

	/// <summary>
	/// The body is cast with "as", so a body of another type arrives as null. Note types missing
	/// from the switch are ignored.
	/// </summary>
	public void NotifyHandler(INotification note)
	{
		string noteType = note.Type;
		switch (noteType)
		{
		case "remote_notice_GetSkinListBack":
			onGetSkinListBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_BuySkinBack":
			onBuyPicBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_EquipSkinBack":
			onEquipSkinBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_ChipListBack":
			onChipListBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_ComposeChipBack":
			onComposeChipBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_BuyItemShopBack":
			onBuyItemShopBack(note.Body as RemoteMessageVO);
			break;
		}
	}
	
	private void onComposeChipBack(RemoteMessageVO data)
	{
		GS2CComposeChipBack msg = data.MsgData as GS2CComposeChipBack;
		if (data.ErrorCode == 0)
		{
			Common.facade.SendNotification("mv_compose_piece_succ", msg.SkinInfo.SkinId);
		}
	}
	
	public void DoComposeClipAsk(int id)
	{
		Common.gServer.SendMsg(new C2GSComposeChipAsk(id), false);
	}
	
	private void onChipListBack(RemoteMessageVO data)
	{
		GS2CChipListBack msg = data.MsgData as GS2CChipListBack;
		if (data.ErrorCode == 0)
		{
			mPiecesPkgList.Clear();
			for (int i = 0; i < msg.chips.Count; ++i)
			{
				PiecesVO vo = PiecesVO.Parse(msg.chips[i]);
				mPiecesPkgList.Add(vo);
			}
			Common.facade.SendNotification("mv_get_pieces_pkg_succ");
		}
	}
	
	public void DoGetPiecesPkgAsk()
	{
		Common.gServer.SendMsg(new C2GSChipListAsk(), false);
	}
	
	private List<SkinVO> mSkinList = new List<SkinVO>();
	
	public List<SkinVO> skinList
	{
		get
		{
			return mSkinList;
		}
	}
	
	/// <summary>
	/// The list is rebuilt from the static skin table, not from the reply. Every configured skin
	/// gets an entry, and the reply only marks which skins are owned, which are time-limited and
	/// how many chips the player holds; skins the server sends that are not in the table are left
	/// out.
	/// </summary>
	private void onGetSkinListBack(RemoteMessageVO data)
	{
		GS2CGetSkinListBack msg = data.MsgData as GS2CGetSkinListBack;
		if (data.ErrorCode == 0)
		{
			mSkinList.Clear();

			foreach (AvatarStaticVO vo in StaticDataModel.mStaticAvatarVODic.Values)
			{
				SkinVO cSVO = new SkinVO();
				cSVO.id = vo.id;
				cSVO.local = vo;
				//是否已买
				for (int i = 0; i < msg.SkinInfos.Count; ++i)
				{
					StSkinInfo st = msg.SkinInfos[i];
					if (st.SkinId == vo.id)
					{
						cSVO.isGet = true;
						cSVO.lastDay = st.EndTime;
						break;
					}
				}
				//是否限时
				for (int i = 0; i < msg.timeLimitSkinInfos.Count; ++i)
				{
					StSkinInfo st1 = msg.timeLimitSkinInfos[i];
					if (st1.SkinId == vo.id)
					{
						cSVO.limitDay = st1.EndTime;
						break;
					}
				}
				// There is no break here, so if several chips share the skin id, the last one's
				// count wins.
				for (int i = 0; i < msg.chips.Count; ++i)
				{
					PiecesVO vo1 = PiecesVO.Parse(msg.chips[i]);
					if (vo1.id == vo.id)
					{
						cSVO.cur_picecs_count = vo1.num;
					}
				}
				mSkinList.Add(cSVO);
			}
			
			Common.facade.SendNotification("mv_get_skin_list_succ");
		}
	}
	
	//取得商城列表
	public void DoGetSkinListAsk()
	{
		Common.gServer.SendMsg(new C2GSGetSkinListAsk(), false);
	}
	
	/// <summary>
	/// The bought skin is updated in place in mSkinList, so the list from the skin-list reply must
	/// already be built before the owned flag can show.
	/// </summary>
	private void onBuyPicBack(RemoteMessageVO data)
	{
		GS2CBuySkinBack msg = data.MsgData as GS2CBuySkinBack;
		
		if (data.ErrorCode == 0)
		{
			StSkinInfo t_Skin = msg.StSkinInfos;
			SkinVO t_SkinVO = null;
			for (int i = 0; i < mSkinList.Count; ++i)
			{
				t_SkinVO = mSkinList[i];
				if (t_SkinVO.id == t_Skin.SkinId)
				{
					t_SkinVO.isGet = true;
					t_SkinVO.lastDay = t_Skin.EndTime;
					break;
				}
			}

			Common.facade.SendNotification("mv_buy_role_succ", t_SkinVO);
		}
	}
	
	public void DoBuyPicAsk(int skinId)
	{
		Common.gServer.SendMsg(new C2GSBuySkinAsk(skinId), false);
	}
	
	private void onEquipSkinBack(RemoteMessageVO data)
	{
		GS2CEquipSkinBack msg = data.MsgData as GS2CEquipSkinBack;
		
		if (data.ErrorCode == 0)
		{
			int t_SkinId = msg.SkinId;
			// When the id is in the list, exactly one entry ends up selected; otherwise every
			// entry is cleared.
			for (int i = 0; i < mSkinList.Count; ++i)
			{
				SkinVO cSVO = mSkinList[i];
				if (cSVO.id == t_SkinId)
				{
					cSVO.isCurSelect = true;
				}
				else
				{
					cSVO.isCurSelect = false;
				}
			}
			
			Common.facade.SendNotification("mv_equip_skin_succ", t_SkinId);
		}
	}
	
	public void DoEquipSkinAsk(int skinId)
	{
		Common.gServer.SendMsg(new C2GSEquipSkinAsk(skinId), false);
	}
	
	/// <summary>
	/// A bought item changes the balances and the owned counts; the reply's state word has the role
	/// info asked again (GameManager), and its reply refreshes the screens that show them.
	/// </summary>
	private void onBuyItemShopBack(RemoteMessageVO data)
	{
		if (data.ErrorCode == 0)
		{
			Common.facade.SendNotification("mv_buy_item_shop_succ");
		}
	}
	
	public void DoBuyItemShopAsk(int id, int num)
	{
		Common.gServer.SendMsg(new C2GSBuyItemShopAsk(id, num), false);
	}
}
public class PiecesVO
{
	public PiecesVO()
	{
		
	}
	
	/// <summary>
	/// localvo comes from getStaticAvatarVO, so a chip id with no skin row gets the entry with id
	/// 10001.
	/// </summary>
	public static PiecesVO Parse(StItem st)
	{
		PiecesVO vo = new PiecesVO();
		vo.id = st.id;
		vo.num = st.num;
		vo.localvo = StaticDataModel.getStaticAvatarVO(vo.id);
		
		return vo;
	}
	
	public int id;
	public int num;
	public AvatarStaticVO localvo;
}
public class SkinVO
{
	public int id;
	public AvatarStaticVO local;
	/// <summary>
	/// 是否已买
	/// </summary>
	public bool isGet;
	/// <summary>
	/// 买到何时为止
	/// </summary>
	public int lastDay;
	/// <summary>
	/// 限时皮肤
	/// </summary>
	public int limitDay = -1;
	/// <summary>
	/// 是否是当前选中的
	/// </summary>
	public bool isCurSelect;
	/// <summary>
	/// 当前在选人界面编辑的这个皮肤是否大建选中
	/// </summary>
	public bool isCurBigChoose;
	
	/// <summary>
	/// Holds the chip count taken from the skin-list reply; it stays 0 when the player has no chips
	/// for this skin.
	/// </summary>
	public int cur_picecs_count;
	
	public SkinVO()
	{
		
	}
}
