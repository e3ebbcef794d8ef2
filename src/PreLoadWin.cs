/*
 * Preload window that waits sixty seconds after Awake and checks reachability once. If the device
 * reports no internet, it opens the network settings popup on the system top layer.
 */
using UnityEngine;
using System.Collections;
using Game.FrameWork.BaseFrame;
using Game.FrameWork.Interfaces;
using System.Collections.Generic;

public class PreLoadWin :GWindow
{
    public UILabel m_txt_info;
    
    void Awake()
    {
        StartCoroutine(netErrModel());
    }
    
    private IEnumerator netErrModel()
    {
        yield return new WaitForSeconds(60f);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Common.ui.OpenSysPopupWin(UIWinName.SETTING_NET, Common.ui.sysTopLayer, null, 0, true);
        }
    }
    

    public override void OnHide()
    {
    }

}
