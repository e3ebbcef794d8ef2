/*
 * Grid entry for one skin. Setting vo shows the selection marker from isCurSelect. An id of -1
 * shows only the random object; any other id shows the role object with the skin's name and a head
 * picture loaded by picId. updateSelect redraws only the marker.
 */
using UnityEngine;
using sproto;

public class StoreRoleFreeItem : MonoBehaviour
{

    public GameObject m_go_role;

    public GameObject m_go_random;

    public UILabel m_txt_name; 

    public UITexture m_t_pic;

    public UITexture m_t_random;

    public GameObject m_go_select;

    private SkinVO mvo;
    public SkinVO vo {
        get {
            return mvo;
        }
        set {
            mvo = value;
             
            m_go_select.SetActive(mvo.isCurSelect);
            // Both views are hidden first, so reusing the entry for a different vo never leaves
            // both visible.
            m_go_random.SetActive(false);
            m_go_role.SetActive(false);
            if (mvo.id == -1) {
                m_go_random.SetActive(true);
                return;
            } 
            m_go_role.SetActive(true);
            // The texture is set inside the load callback, so the picture can appear after the
            // name has been set.
            Common.res.GetHeadPicId(mvo.local.picId, delegate(Object asset){
                 m_t_pic.GetComponent<UITexture>().mainTexture = asset as Texture;
                 m_t_pic.gameObject.SetActive(true);
            }); 
            m_txt_name.text = mvo.local.name; 
        }
    }

    public void updateSelect() {
        m_go_select.SetActive(mvo.isCurSelect);
    }
}
