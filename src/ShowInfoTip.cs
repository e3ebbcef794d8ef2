/*
 * Toast tip that shows the string passed to OnShow and slides from y 200 to y 100 over 0.1
 * seconds. After two seconds it asks the UI manager to close tips, and OnHide clears the text.
 */
using System.Collections;
using System.Collections.Generic;
using CC;
using UnityEngine;

	public class ShowInfoTip : GWindow
	{
		private string txt_content = string.Empty;
		Vector3 twsfrom = new Vector3(0, 200, 0);
		Vector3 twsto = new Vector3(0, 100, 0);

		public ShowInfoTip ()
		{
		}

		public UILabel m_txt_msg;
		
		void Awake()
		{

		}

	

		IEnumerator waitToCall(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Common.ui.CloseTips();

		}

		public override void OnShow(object data = null)
		{
			txt_content = data as string;
			m_txt_msg.text = txt_content;
			TweenPosition tp = TweenPosition.Begin(gameObject, 0.1f, twsto);
			tp.from = twsfrom;
			StartCoroutine(waitToCall(2f));
		}

		public override void OnHide()
		{

			txt_content = string.Empty;
			m_txt_msg.text = string.Empty;
		}

	}
