/*
 * Fills the end-of-battle result popup. OnShow reads coin, experience, kill count, rank, player
 * total and a first-place flag from a Hashtable, and takes the player's nickname from the info
 * model. Awake looks up the models, wires the back button and hides both role objects until OnShow
 * shows one. Pressing back sends a notification, then closes the popup.
 */
using UnityEngine;

public class BattleOverPop : GWindow
{

    public UILabel m_txt_name;
    public UILabel m_txt_rank;
    public UILabel m_txt_killnum;
    public UILabel m_txt_coin;
    public UILabel m_txt_exp;
    public UILabel m_txt_max;
    public UILabel m_go_chiji;

    public GameObject m_btn_back;

    public GameObject m_go_role_1;
    public GameObject m_go_role_other;

    private BattleModel mBattleModel;
    private InfoModel mInfoModel;

    void Awake()
    {
        mBattleModel = Common.facade.RetrieveModel("BattleModel") as BattleModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_back).onClick = onBackClick;

        m_go_role_1.SetActive(false);
        m_go_role_other.SetActive(false);
    }
    void onBackClick(GameObject go)
    {
        Common.facade.SendNotification("vv_back_to_mainui_form_battle");
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnHide()
    {
    }

    public override void OnShow(object data = null)
    {
        // OnShow expects data to be a Hashtable with these keys; other input leaves vo null.
        System.Collections.Hashtable vo = data as System.Collections.Hashtable;
        m_txt_coin.text = "+" + vo["coin"];
        m_txt_exp.text = "+" + vo["exp"];
        m_txt_killnum.text = vo["killNum"].ToString();
        m_txt_name.text = mInfoModel.selfRoleVO.mm_info.mm_nick;
        m_txt_rank.text = vo["rank"].ToString();

        m_txt_max.text = "/" + vo["total"];
        // Puts the total label just past the rendered rank text. For example, a rank at x=100 that
        // prints 30 wide puts "/20" at x=130.
        m_txt_max.transform.localPosition = new Vector3(m_txt_rank.transform.localPosition.x + m_txt_rank.printedSize.x, m_txt_max.transform.localPosition.y, m_txt_max.transform.localPosition.z);

        // The flag is compared as text, so both an int 1 and a string "1" count as first place.
        if (vo["isChiji"].ToString() == "1")
        {
            m_go_chiji.text = Lang.Get("m_battle_over_rank_first");
            m_go_role_1.SetActive(true);
            m_go_role_other.SetActive(false);
        }
        else
        {
            m_go_chiji.text = Lang.Get("m_battle_over_rank_other");
            m_go_role_1.SetActive(false);
            m_go_role_other.SetActive(true);
        }
    }
}
