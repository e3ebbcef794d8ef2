/*
 * A lazily created singleton pool of KoutouItem markers. An empty queue is refilled with three
 * items the first time, and one item each time after that, under whatever parent the caller
 * passes. Returned items are reset through disposeItem and deactivated. clearQueue drops the
 * queued references and resets the counter but destroys nothing, so callers destroy the objects
 * themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Model;
using Assets.Script.Common;

public class KongtouItemTools
{
    private static KongtouItemTools _instance = null;
    private int all_koutou_count = 0;
    Queue<KoutouItem> koutouQueue = new Queue<KoutouItem>();
    public KongtouItemTools()
    {
    }

    public static KongtouItemTools Instance()
    {
        if (_instance == null)
        {
            _instance = new KongtouItemTools();
        }

        return _instance;
    }

    /// <summary>
    /// With ispre set, the call only tops up an empty queue and returns null. Otherwise it hands
    /// out an inactive item, which the caller must activate.
    /// </summary>
    public KoutouItem getKongtouItemFromPoolById(GameObject parent, bool ispre)
    {
        int remaincount = koutouQueue.Count;
        if (remaincount == 0)
        {
            int num = 1;
            if (all_koutou_count == 0)
            {
                num = 3;
            }
            all_koutou_count += num;
            for (int n = 0; n < num; n++)
            {
                GameObject go = Common.res.AddChildLocalBattle(parent, "UI/Battle/KoutouItem");
                KoutouItem koutouItem = go.GetComponent<KoutouItem>();
                koutouItem.transform.localScale = Vector3.one;
                // Markers are tilted -45 degrees on z and start inactive at the parent's origin.
                koutouItem.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,-45f));
                koutouItem.transform.localPosition = Vector3.zero;
                koutouItem.gameObject.SetActive(false);
                koutouQueue.Enqueue(koutouItem);
            }
        }
        if (ispre) return null;
        return koutouQueue.Dequeue();
    }

    public void putKongtouItemBackPool(KoutouItem item)
    {
        item.disposeItem();
        item.gameObject.SetActive(false);
        koutouQueue.Enqueue(item);
    }

    public void clearQueue()
    {
        // The counter is reset here, so the next refill creates three items again.
        all_koutou_count = 0;
        koutouQueue.Clear();
    }
}
