/*
 * Row for one received-flower record. Setting vo writes the count as "x" plus count and formats
 * time as a two-digit year, a dotted date and 24-hour time in the invariant culture, or leaves the
 * time blank when it is -1. It then passes mm_info to the embedded BaseInfoItem with the id and
 * country hidden.
 */
using UnityEngine;
using System.Globalization;
public class SendFromItem : MonoBehaviour
{
	public BaseInfoItem m_base_info_item;
	public UILabel m_txt_num;
	public UILabel m_txt_time;

	private FlowerInfoVO mvo;
	public FlowerInfoVO vo{
		get { return mvo; }
		set { 
			mvo = value;
			m_txt_num.text = "x" + mvo.count;
			string format = string.Empty;
			if (mvo.time == -1) {
				m_txt_time.text = string.Empty;
			} else {
				CultureInfo provider = CultureInfo.InvariantCulture;
				format = MyTools.ConvertIntToDatetime (mvo.time).ToString ("yy.MM.dd HH:mm", provider);
				m_txt_time.text = format;
			}
			m_base_info_item.vo = mvo.mm_info;
			m_base_info_item.isShowMMId = false;
			m_base_info_item.isShowCountry = false;
		}
	}

}
