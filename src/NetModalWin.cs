/*
 * Modal network-wait window. OnShow records the connection type, shows the spinner after half a
 * second, and starts a hidetime-second timer that sends game_server_timeout with that type. OnHide
 * hides the spinner and stops the timer.
 */
using System.Collections;
using CC;
using UnityEngine;

	public class NetModalWin : GWindow
	{
		public static int net_type_gs = 1;
		public static int net_type_bs = 2;
		public static int net_type_mm = 3;
		public GameObject circleAnim;
		int type = -1;
		int hidetime = 20;

		public NetModalWin ()
		{
		}

		
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}


		IEnumerator showAnim()
		{
			yield return new WaitForSeconds(0.5f);
			circleAnim.SetActive(true);
		}

		public override void OnShow (object data)
		{
			if(data!=null)
				type = (int)data;
			circleAnim.SetActive (false);
			StartCoroutine(showAnim());
			// The timer is started by name so that OnHide's string-based StopCoroutine can cancel
			// it.
			if(hidetime > 0)
				StartCoroutine("hideNetModel");
		}

		public override void OnHide ()
		{
			circleAnim.SetActive (false);
			StopCoroutine ("hideNetModel");
		}

		IEnumerator hideNetModel()
		{
			yield return new WaitForSeconds (hidetime);
			Common.facade.SendNotification("game_server_timeout",this.type);
		}
	}
