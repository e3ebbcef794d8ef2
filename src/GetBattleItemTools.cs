/*
 * Pools battle item GameObjects in queues keyed "type_baseId", so type 2 with baseId 105 gives
 * "2_105". getBattleItemFromPool hands back a queued object when one is waiting and otherwise
 * loads a new one. putBackBattleItemToPool and preBattleItemFromPool park objects under the battle
 * item layer for reuse. Instance() lazily creates a shared instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetBattleItemTools
{
    Dictionary<string, Queue<GameObject>> mBattleItemPoolDic = new Dictionary<string, Queue<GameObject>>();

    private static GetBattleItemTools _instance = null;
    public GetBattleItemTools()
    {
    }
    public static GetBattleItemTools Instance()
    {
        if (_instance == null)
        {
            _instance = new GetBattleItemTools();
        }
        return _instance;
    }

    public delegate void OnBattleItemLoaded(UnityEngine.Object asset);
    /// <summary>
    /// The result always arrives through _call, either synchronously from the queue or from the
    /// loader's callback. Types 0 to 4 each have their own loader, and any other type never calls
    /// back.
    /// </summary>
    public void getBattleItemFromPool(BattleItemVO mvo, AssetsManager.OnResLoaded _call)
    {
        int itemsNum = 0;
        bool blexit = false;
        string key = mvo.type + "_" + mvo.baseId;
        if (mBattleItemPoolDic.ContainsKey(key))
        {
            blexit = true;
            itemsNum = mBattleItemPoolDic[key].Count;
        }

        if (itemsNum == 0)
        {
            if (!blexit)
            {
                // Creates the empty queue so later put-backs have somewhere to go.
                mBattleItemPoolDic[key] = new Queue<GameObject>();
            }

            if (mvo.type == 2)
            {
                Common.res.GetEquip(mvo.baseId, (UnityEngine.Object asset) =>
                {
                    _call(asset);
                });
            }
            if (mvo.type == 0)
            {
                Common.res.GetEquipWeapon(mvo.baseId, (asset) =>
                {
                    _call(asset);
                });
            }

            if (mvo.type == 1)
            {
                Common.res.GetEquipAid( (asset) =>
                {
                    _call(asset);
                });
            }

            if (mvo.type == 3)
            {
                Common.res.GetEquipChest( (asset) =>
                {
                    _call(asset);
                });
            }

            if (mvo.type == 4)
            {
                Common.res.GetEquipWuzi( (asset) =>
                {
                    _call(asset);
                });
            }
        }
        else
        {
            _call(mBattleItemPoolDic[key].Dequeue());
        }
    }

    /// <summary>
    /// Loads one object per static equip entry and queues it under its type-2 key, so early
    /// requests skip loading; a null asset is not queued.
    /// </summary>
    public void preBattleItemFromPool()
    {
        foreach(var equip in  StaticDataModel.mStaticEquipDic.Values)
        {
            string key = 2 + "_" + equip.id;

            Common.res.GetEquip(equip.id, (asset) =>
            {
                if (asset !=null )
                {
                    GameObject gameObject = asset as GameObject;
                    add( gameObject, key);
                }
            });
        }
    }

    /// <summary>
    /// Parks the object under the battle item layer at its local origin before queuing it.
    /// </summary>
    void add(GameObject item,string key)
    {
        item.transform.parent = Common.ui.m_battle_item_layer.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localRotation = Quaternion.identity;

        if (!mBattleItemPoolDic.ContainsKey(key))
        {
            mBattleItemPoolDic[key] = new Queue<GameObject>();
        }
        mBattleItemPoolDic[key].Enqueue(item);
    }

    public void putBackBattleItemToPool(BattleItemVO mvo, GameObject item)
    {
        string key = mvo.type + "_" + mvo.baseId;
        add(item,key);
    }
    /// <summary>
    /// Drops all queues and destroys the parked objects.
    /// </summary>
    public void clearDic()
    {
        mBattleItemPoolDic.Clear();
        MyTools.DestroyChildren(Common.ui.m_battle_item_layer);
    }
}
