/// <summary>
/// Reward item with a type, id and count. Parse copies a StItem and sets isShow only when type is
/// 0. The static dorp_type_ fields hold type codes, and dorp_type_role has no initializer, so it
/// equals 0.
/// </summary>
public class RewardDropVO
{
	public int type;
	public int id;
	public int num;

	//是否奖励的时候显示
	public bool isShow = false;

	public bool isFirst = false;

	public RewardDropVO()
	{
	}

	public static int dorp_type_coin = 2;
	public static int dorp_type_rmb = 3;
	public static int dorp_type_role;
	public static int dorp_type_flower = 12;
	public static int dorp_type_lba = 13;
	public static int dorp_type_kuang = 14;
	public static int dorp_type_picec = 18;

	public static RewardDropVO Parse (StItem st)
	{
		RewardDropVO vo = new RewardDropVO ();
		vo.id = st.id;
		vo.type = st.type;
		vo.num = st.num;
		if (vo.type == 0) {
			vo.isShow = true;
		} else {
			vo.isShow = false;
		}
		return vo;
	}
}
