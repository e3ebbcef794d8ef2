/*
 * Keeps a list of WudingItem objects so that all their box colliders can be turned off in one
 * call.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Script.Common;
using Assets.Script.Model;
public class TerrainScene : MonoBehaviour
{
    public List<WudingItem> wudings = new List<WudingItem>();

    public void hideWudingColl()
    {
        for (int i = 0; i < wudings.Count; i++)
        {
            // Each item turns off every BoxCollider it cached in Awake.
            wudings[i].collEnable = false;
        }
    }
}
