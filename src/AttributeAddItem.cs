/*
 * Floating attribute text. Setting it fades the text in over 0.5 s; at 1.5 s it starts a 0.5 s
 * fade-out, and at 2 s the item returns itself to the AttributeAddItemTools pool and clears.
 */
using UnityEngine;

public class AttributeAddItem : MonoBehaviour {

	public UILabel m_txt_desc;
	private string m_string_attr = string.Empty;
	private float set_tick = 0f;
	private bool need_update_tick = false;
	private bool is_tween_off = false;

	private void clearInfo(){

		m_txt_desc.text = string.Empty;
		m_string_attr = string.Empty;
		set_tick = 0f;
		need_update_tick = false;
		is_tween_off = false;
	}

	public string string_attr{
		set{
			// Setting the same text again is ignored, so a repeat does not restart the timer.
			if(m_string_attr == value){
				return;
			}
			clearInfo();
			m_string_attr = value;
			m_txt_desc.text = m_string_attr;
			set_tick = Time.realtimeSinceStartup;
			need_update_tick = true;
			TweenAlpha ta = TweenAlpha.Begin(gameObject, 0.5f, 1f);
			ta.from = 0f;
		}
	}

	void Update(){	
		if(need_update_tick){
			if(Time.realtimeSinceStartup - set_tick >= 1.5f && !is_tween_off){
				is_tween_off = true;
				TweenAlpha ta = TweenAlpha.Begin(gameObject, 0.5f, 0f);
				ta.from = 1f;
			}
			
			if(Time.realtimeSinceStartup - set_tick >= 2.0f){
				need_update_tick = false;
				AttributeAddItemTools.Instance().putAttrItemBackPoolById(this);
				clearInfo();
			}
		}
	}
}
