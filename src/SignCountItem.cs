/*
 * Shows one cumulative sign-in reward chest. Day -1 is the large full-attendance chest; other days
 * show a small chest with the day count. State 2 turns on the chest animation and state 3 shows
 * the open sprite.
 */
using UnityEngine;

public class SignCountItem : MonoBehaviour {

	public UISprite m_s_state;
	public UILabel m_txt_day;

    public Animator chest_anim;

	private SignCountVO mvo;

	public SignCountVO vo{
		get{ return mvo; }
		set{
			mvo = value;

            // The animation is switched off on every set, so a reused item stops animating unless
            // its state is 2.
            chest_anim.enabled = false;

            if (mvo.day == -1){
				
				m_txt_day.text = Lang.Get ("m_txt_quanqin");
				m_s_state.spriteName = "da_xiang";
                switch (mvo.state)
                {
                    case 2:
                        chest_anim.enabled = true;
                        break;
                    case 3:
                        m_s_state.spriteName = "da_xiang_open";
                        break;
                }
            }else{
				
				m_s_state.spriteName = "x_xiang";
                switch (mvo.state)
                {
                    case 2:
                        chest_anim.enabled = true;
                        break;
                    case 3:
                        m_s_state.spriteName = "x_xiang_open";
                        break;
                }

                m_txt_day.text = mvo.day + Lang.Get ("txt_day");
            }

			// Resizes the sprite to its native pixels after the sprite swap.
			m_s_state.MakePixelPerfect();
		}
	}
}
