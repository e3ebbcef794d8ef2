/*
 * Keeps a lazily created singleton pool of BulletItem objects under the battle bullet layer. An
 * empty queue gets ten bullets after a reset and one on each later call. A preload call returns
 * null, and a normal call dequeues a bullet and sets it in view, which activates it and starts its
 * lifetime timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 子弹显示对象对象池
/// </summary>
public class BulletItemTools {

    static BulletItemTools _instance = null;

    public static BulletItemTools Instance() {
        if (_instance == null) {
            _instance = new BulletItemTools();
        }
        return _instance;
    }

    private int all_bullet_count;
    private Queue<BulletItem> bulletQueue = new Queue<BulletItem>();//可用子弹对象池队列

    public BulletItem getBulletItemFromPoolById(bool ispreload = false) { //是否是预载

        //池子中没有可用子弹对象 并且应该预制子弹特效
        int count = bulletQueue.Count;
        if (count == 0) {
            int num = 1;
            if (all_bullet_count == 0) {
                num = 10;
            }
            all_bullet_count += num;

            for (int j = 0; j < num; j++) {
                GameObject go = Common.res.AddChildLocalBattle(Common.ui.m_battle_bullet_layer, "Bullet/InstantBullet");
                BulletItem item = go.GetComponent<BulletItem>();
                item.transform.localScale = Vector3.one;
                item.transform.localRotation = Quaternion.identity;
                // Setting the item out of view first makes the following lastPos assignment only
                // move it, without a raycast.
                item.isTrueInView = false;
                item.lastPos = Vector3.zero;
                bulletQueue.Enqueue(item);
            }
        }

        if (ispreload) {
            return null;
        }

        BulletItem result = bulletQueue.Dequeue();//拿到一个可用的子弹
        // The caller still has to set dir, bulletRange and then lastPos, in that order.
        result.isTrueInView = true;
        return result;
    }

    public void putBulletItemBackPoolById(BulletItem bullet) {
        // Setting the item out of view before assigning lastPos deactivates it and skips the
        // raycast when it is moved to the origin.
        bullet.isTrueInView = false;
        bullet.lastPos = Vector3.zero;
        bulletQueue.Enqueue(bullet);//还原到池
    }

    public void clearQueue() {
        // The next empty-queue request after a reset builds ten bullets again. Destroying the
        // layer's children also removes bullets currently in flight.
        all_bullet_count = 0;
        bulletQueue.Clear();
        MyTools.DestroyChildren(Common.ui.m_battle_bullet_layer);
    }
}
