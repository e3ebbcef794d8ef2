/*
 * Keeps a lazily created singleton pool of BlinkItem objects under the battle blink layer. When
 * the queue is empty, two items are built after a reset and one on each later call, all created
 * inactive. A preload call only tops up an empty queue and returns null. Otherwise, one item is
 * dequeued and activated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BlinkItemTools {

    static BlinkItemTools _instance = null;

    public static BlinkItemTools Instance() {
        if (_instance == null) {
            _instance = new BlinkItemTools();
        }
        return _instance;
    }

    private int all_blink_count;
    private Queue<BlinkItem> blinkQueue = new Queue<BlinkItem>();//可用对象池队列

    public BlinkItem getBlinkItemFromPoolById(bool ispreload = false) { //是否是预载

        //池子中没有可用对象
        int count = blinkQueue.Count;
        if (count == 0) {
            int num = 1;
            // all_blink_count is zero only before the first creation or after clearQueue, so that
            // is when the pair is built.
            if (all_blink_count == 0) {
                num = 2;
            }
            all_blink_count += num;

            for (int j = 0; j < num; j++) {
                GameObject go = Common.res.AddChildLocalBattle(Common.ui.m_battle_blink_layer, "UI/Battle/BlinkItem");
                BlinkItem item = go.GetComponent<BlinkItem>();
                item.transform.localScale = Vector3.one;
                item.transform.localRotation = Quaternion.identity;
                item.transform.localPosition = Vector3.zero;
                item.gameObject.SetActive(false);
                item.isShow = false;
                blinkQueue.Enqueue(item);
            }
        }

        // A preload with a non-empty queue creates nothing and still returns null.
        if (ispreload) {
            return null;
        }

        BlinkItem result = blinkQueue.Dequeue();//拿到一个可用的对象
        result.gameObject.SetActive(true);
        return result;
    }

    public void putBlinkItemBackPoolById(BlinkItem blink) {
        blink.isShow = false;
        // Deactivates the item after hiding its markers, so a requeued item stays invisible until
        // it is handed out again.
        blink.gameObject.SetActive(false);
        blinkQueue.Enqueue(blink);//还原到池
    }

    public void clearQueue() {
        // Resetting the count makes the next empty-queue request build two items again. Destroying
        // the layer's children also removes any items currently in use.
        all_blink_count = 0;
        blinkQueue.Clear();
        MyTools.DestroyChildren(Common.ui.m_battle_blink_layer);
    }
}
