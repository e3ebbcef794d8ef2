/*
 * Draws one chest slot: setting vo switches between the empty and filled views, and for a filled
 * slot fills in sprite, name, time and at most one action button by state.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;

public class ChestItem : MonoBehaviour {

    public GameObject go_has;
    public GameObject go_none_has;

    public UISprite m_sprite_box;

    public GameObject m_btn_locked;			//宝箱锁上
    public GameObject m_btn_unlock;			//立即解锁
    public UILabel m_txt_cost;
    public GameObject m_btn_open;			//打开

    public UILabel m_txt_name;
    public UILabel m_txt_time;

    ChestVO mvo;
    /// <summary>
    /// The value must not be null, because isEmpty is read at once. Both roots are hidden first so
    /// only one of them ends up active.
    /// </summary>
    public ChestVO vo {
        get {
            return mvo;
        }
        set {
            mvo = value;
            go_has.SetActive(false);
            go_none_has.SetActive(false);
            if (mvo.isEmpty) {
                go_none_has.SetActive(true);
                return;
            }
            else {
                go_has.SetActive(true);

                m_sprite_box.spriteName = "chest_" + mvo.id;

                m_txt_name.text = mvo.localvo.name;

                m_btn_locked.SetActive(false);
                m_btn_unlock.SetActive(false);
                m_btn_open.SetActive(false);
                m_txt_time.text = string.Empty;

                if (mvo.state == ChestVO.state_locked) { //已经解锁的宝箱
                    // A locked chest shows the full duration localvo.time, not a remaining time.
                    m_txt_time.text = MyTools.HourFormat(mvo.localvo.time);
                    m_btn_locked.SetActive(true);
                }
                else if (mvo.state == ChestVO.state_unlock) {//倒计时还未完毕的宝箱
                    m_btn_unlock.SetActive(true);
                    m_txt_cost.text = mvo.rmb.ToString();

                    // A leftTime of -1 leaves the time empty; any other value is formatted.
                    if (mvo.leftTime == -1) {
                        m_txt_time.text = string.Empty;
                    }
                    else {
                        m_txt_time.text = MyTools.HourFormat(mvo.leftTime);
                    }
                }
                else if (mvo.state == ChestVO.state_open) {		//已经能打开的宝箱
                    m_btn_open.SetActive(true);
                }
            }
        }
    }
}
