/*
 * Local player's account and wallet state, filled in place. The JSON overload reads the base block
 * and publishes its username to Common.mm_login_acc. The struct overload copies level, currency
 * and item counts.
 */
using UnityEngine;
using LitJson;

public class RoleVO
{
	public long roleId = -1;
	public	MMInfoVO mm_info;
	public	long mmId;
	public	int equipSkinId;

	public int lv;
	public long baseExp;
	public long exp;
	public long maxExp;
	public long coin;
	public int rmb;
	public int isfirstPay;
	public int jifen;
	public	int duanwei;
	public int flowernum;
	public int lbnum;
	public RoleVO()
	{

	}

	public static RoleVO Parse(RoleVO vo,JsonData backdata)
	{
		vo.mm_info = MMInfoVO.Parse (backdata);
		if (vo.mm_info != null) {
			Common.mm_login_acc = vo.mm_info.mm_acc_id;
		}
		return vo;
	}

	public static RoleVO Parse(RoleVO vo,StWholeRole st)
	{
		vo.mmId = st.mmId;
		vo.roleId = st.roleId;
		vo.lv = st.lv;
		// Experience bounds come from the static table for this level and the next; for example,
		// lv 5 reads entries 5 and 6.
		vo.maxExp = StaticDataModel.getStaticRoleExpByLv (st.lv+1);
		vo.baseExp = StaticDataModel.getStaticRoleExpByLv (st.lv);
		vo.exp = st.exp;
		vo.coin = st.coin;
		vo.rmb = st.rmb;
		vo.equipSkinId = st.equipSkin;
		vo.lbnum = st.xiaolaba;
		vo.flowernum = st.flowerNum;

		return vo;
	}
}
