/*
 * A lazily created singleton pool of HitFlyItem objects, all parented under the UI battle bullet
 * layer. When the queue runs dry it creates ten items the first time and one item each time after
 * that. Items come back through putHitFlyItemBackPoolById, which resets them and moves them back
 * under the layer. clearFlyTools empties the queue and destroys every child of that layer.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Model;
using Assets.Script.Common;
public class HitFlyTools
{

    private static HitFlyTools _instance = null;
    /// <summary>
    /// Running total of created items. It is only compared with zero to size the first batch, and
    /// clearFlyTools does not reset it, so a refill after clearing creates one item, not ten.
    /// </summary>
    private int total_hit_fly_count = 0;

    Queue<HitFlyItem> hitFlyQueue = new Queue<HitFlyItem>();

    public HitFlyTools()
    {
    }

    public static HitFlyTools Instance()
    {
        if (_instance == null)
        {
            _instance = new HitFlyTools();
        }

        return _instance;
    }

    /// <summary>
    /// With ispreload set, the call only fills an empty queue and returns null. A queue that
    /// already holds items is left untouched.
    /// </summary>
    public HitFlyItem getHitFlyItemFromPool(bool ispreload = false)
    {

        int remaincount = hitFlyQueue.Count;

        if (remaincount == 0)
        {
            int num = 1;
            if (total_hit_fly_count == 0)
            {
                num = 10;
            }
            total_hit_fly_count += num;
            for (int n = 0; n < num; n++)
            {
                // New items start hidden from view, with unit scale, no rotation and a zeroed last
                // position.
                GameObject go = Common.res.AddChildLocalBattle(Common.ui.m_battle_bullet_layer, "UI/Battle/HitFlyItem");
                HitFlyItem flyItem = go.GetComponent<HitFlyItem>();
                flyItem.transform.localScale = Vector3.one;
                flyItem.transform.localRotation = Quaternion.identity;
                flyItem.lastPos = Vector3.zero;
                if (!ispreload && num == 0)
                {
                    flyItem.isTrueInView = true;
                    return flyItem;
                }
                else
                {
                    flyItem.isTrueInView = false;
                    hitFlyQueue.Enqueue(flyItem);
                }
            }
        }

        if (ispreload)
        {
            return null;
        }

        // Dequeue is reached with at least one queued item, because an empty queue was just
        // refilled above.
        return hitFlyQueue.Dequeue();
    }

    public void putHitFlyItemBackPoolById(HitFlyItem flyItem)
    {
        flyItem.isTrueInView = false;
        flyItem.lastPos = Vector3.zero;
        // Reparenting undoes any move to another parent while the item was in use, so
        // clearFlyTools can destroy every pooled item through this layer.
        flyItem.transform.parent = Common.ui.m_battle_bullet_layer.transform;
        hitFlyQueue.Enqueue(flyItem);
    }

    public void clearFlyTools()
    {
        hitFlyQueue.Clear();
        MyTools.DestroyChildren(Common.ui.m_battle_bullet_layer.gameObject);
    }

}
