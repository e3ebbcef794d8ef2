/*
 * Shop entry for one purchasable item. Setting vo writes the name, description, price and cost
 * sprite from vo.local, picks the icon by item type and applies the stored selection flag again.
 * isSelect toggles only the highlight object.
 */
using UnityEngine;

public class StoreDJItem : MonoBehaviour
{

    public UILabel m_txt_name;

    public UILabel m_txt_desc;

    public UISprite m_s_icon;

    public UISprite m_s_cost;

    public UILabel m_txt_cost;

    public GameObject m_go_select;

    private bool mIsSelect;
    /// <summary>
    /// Write-only. The flag is kept so that a later vo assignment shows the same selection.
    /// </summary>
    public bool isSelect {
        set {
            mIsSelect = value;
            m_go_select.SetActive(mIsSelect);
        }
    }

    private StoreDJVO mvo;
    public StoreDJVO vo {
        get {
            return mvo;
        }
        set {
            mvo = value;
            m_txt_name.text = mvo.local.name;
            m_txt_desc.text = mvo.local.desc;
            m_txt_cost.text = mvo.local.price.ToString(); 
            if (mvo.local.costType == 3)
            {
                m_s_cost.spriteName = "zuans";
            }
            else if (mvo.local.costType == 2)
            {
                m_s_cost.spriteName = "jinb";
            } 
            m_s_cost.MakePixelPerfect();
            // Scale is reset to one each time. Only types 12 and 13 change the icon sprite, and
            // any other type keeps the sprite already on the widget.
            m_s_icon.transform.localScale = Vector3.one;
            switch (mvo.local.type)
            {
                case 12:
                    m_s_icon.spriteName = "flower";
                    m_s_icon.MakePixelPerfect();
                    break;
                case 13:
                    m_s_icon.spriteName = "xiaolaba";
                    m_s_icon.MakePixelPerfect();
                    break;
            }
            m_go_select.SetActive(mIsSelect);
             
        }
    }

}
