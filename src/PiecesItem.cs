/*
 * Displays one pieces entry. Setting vo loads its icon asynchronously by picId, writes the count
 * as "x" plus num (3 gives "x3"), writes the name with a localized suffix, and reapplies the
 * isShowName flag, so the flag may be set before or after vo.
 */
using UnityEngine;
public class PiecesItem:MonoBehaviour{
	public UITexture m_t_piecesicon;
	public UILabel m_txt_num;
	public UILabel m_txt_name;//名称
	PiecesVO mvo;
	bool mIsShowName = true;//是否显示名称
	public bool isShowName {
		get { return mIsShowName; }
		set { mIsShowName = value;
			m_txt_name.gameObject.SetActive(mIsShowName);
		}
	}
	public PiecesVO vo{
		get { return mvo; }
		set { mvo = value;
			Common.res.GetHeadIconPicId (mvo.localvo.picId, delegate(Object asset) {
				m_t_piecesicon.GetComponent<UITexture>().mainTexture = asset as Texture;
			});
			m_txt_num.text = "x"+mvo.num;
			m_txt_name.text = mvo.localvo.name+Lang.Get("get_pieces_tip");
			m_txt_name.gameObject.SetActive(mIsShowName);
		}
	}
}
