/*
 * Wraps a static shop item: Parse keeps the item reference and copies its id.
 */
using UnityEngine;

public class StoreDJVO
{
    public int id;

    public ItemShopStaticVO local = new ItemShopStaticVO();

    public static StoreDJVO Parse(ItemShopStaticVO local)
    {
        StoreDJVO vo = new StoreDJVO();
        vo.id = local.id;
        vo.local = local;
        return vo;
    }
}
