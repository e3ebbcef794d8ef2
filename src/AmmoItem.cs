/*
 * Fills the icon, level text and description from an item's local equipment, and hides the object
 * when baseId is -1.
 */
using UnityEngine;

public class AmmoItem : MonoBehaviour {

	public UISprite m_s_icon;
	public UILabel m_txt_lv;
	public UILabel m_txt_desc;
	private PlayeItemVO mvo;
	public PlayeItemVO vo{
		get{ return mvo; }
		set{
			mvo = value;

			if(mvo.baseId == -1){
				gameObject.SetActive(false);
				return;
			}

			m_s_icon.spriteName = mvo.local_equip.id.ToString ();
			m_txt_lv.text = Lang.Get ("m_equip_lv_tip", mvo.local_equip.lv);
			m_txt_desc.text = mvo.local_equip.desc;
			gameObject.SetActive(true);
		}
	}
	
}
