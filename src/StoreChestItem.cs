/*
 * List entry for one magic box. Assigning vo fills the name, description and cost, and sets the
 * icon sprite to "magic_box_" plus the box's icon value, so icon 4 gives magic_box_4.
 */
using UnityEngine;
using sproto;


public class StoreChestItem : MonoBehaviour
{

    public UILabel m_txt_name;

    public UILabel m_txt_desc;

    public UISprite m_s_icon;

    public GameObject m_btn_buy;

    public UILabel m_txt_cost;

    public UISprite m_s_cost;

    private StaticMagicBoxVO mvo;
    public StaticMagicBoxVO vo {
        get {
            return mvo;
        }
        set {
            mvo = value;
            m_txt_name.text = mvo.name;
            m_s_icon.spriteName = "magic_box_" + mvo.icon;
            m_txt_cost.text = mvo.cost.ToString();
            // Only costType 3 and 2 set the cost sprite; any other value leaves the sprite that
            // was already on the widget.
            if (mvo.costType == 3)
            {
                m_s_cost.spriteName = "zuans";
            }
            else if (mvo.costType == 2) {
                m_s_cost.spriteName = "jinb";
            }
            m_txt_desc.text = mvo.desc;
        }
    }
}
