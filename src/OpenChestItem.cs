/*
 * Shows a progress bar while the player opens a battle item, then reports the item id to a
 * callback when it is done. setCallBack starts a countdown of 5 seconds for boxes and 2 seconds
 * for other items. Update advances the bar and, after each advance, cancels it if the fighter
 * moves farther than max_dis from the item. A finished or cancelled countdown hides the object by
 * scaling it to zero, but only a finished one calls back.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork;
using Game.FrameWork.Tools;
using Assets.Script.Common;
using Assets.Script.Serclient;
using Assets.Script.Model;
//打开按钮
public class OpenChestItem : MonoBehaviour
{
    public UISlider m_jd_chest;
    public delegate void CoolDownCallBack(short chestId);
    CoolDownCallBack call_back_when_cooldown = null;
    private bool needCoolDown = false;
    private float cool_tick = 0f;
    private BattleItemVO battle_item_vo = null;
    /// <summary>
    /// Countdown length in seconds, set from the item type in setCallBack.
    /// </summary>
    private float cool_waittime = 0;


    /// <summary>
    /// Last value sent to the slider, so repeated equal values skip the slider update.
    /// </summary>
    private float mCooldownValue = 1f;

    /// <summary>
    /// Allowed distance between the fighter and the item; float.MaxValue means no limit.
    /// </summary>
    private float max_dis = float.MaxValue;
    private FighterItem self = null;
    //设置按钮回调 传入物品id及等待时间
    public void setCallBack(CoolDownCallBack callBack,BattleItemVO vo,float maxdis, FighterItem fighter)
    {

        // A new request is ignored while a countdown is running, so the first item keeps its
        // callback.
        if (needCoolDown == true)
        {
            return;
        }

        self = fighter;
        max_dis = maxdis;
        call_back_when_cooldown = callBack;
        needCoolDown = true;
        gameObject.transform.localScale = Vector3.one;
        cool_tick = Time.realtimeSinceStartup;
        battle_item_vo = vo;

        if (vo.type == (int)EBattleItemType.box)
        {
            cool_waittime = 5f;
        }
        else
        {
            cool_waittime = 2;
        }
        // Called at once so the bar shows its starting value in the same frame.
        setCoolDown();
    }

    //按钮进度
    public float m_cooldown_value
    {
        set
        {
            if (mCooldownValue == value)
            {
                return;
            }
            mCooldownValue = value;
            m_jd_chest.value = mCooldownValue;
        }
    }

    private void setCoolDown()
    {
        if(needCoolDown)
        {
            // Remaining seconds. Example: a 5-second box after 2 seconds leaves 3, so the bar
            // shows 1 - 3/5 = 0.4.
            float temp = cool_waittime - (Time.realtimeSinceStartup - cool_tick);
            if(temp > 0f)
            {
                m_cooldown_value = 1f - temp / cool_waittime;
                needCoolDown = true;
            }
            else
            {
                m_cooldown_value = 1f;
                needCoolDown = false;
            }
        }

        // This block runs both on completion and on the cancel path from checkDis. The difference
        // is whether a callback is still set.
        if(!needCoolDown)
        {
            if(call_back_when_cooldown != null)
            {
                
                call_back_when_cooldown(battle_item_vo.itemId);
                max_dis = float.MaxValue;
            }
            call_back_when_cooldown = null;
            battle_item_vo = null;
            cool_tick = 0f;
            
            gameObject.transform.localScale = Vector3.zero;
        }
    }

    void Update()
    {
        if(needCoolDown)
        {
            setCoolDown();
            // setCoolDown runs first and may finish and clear battle_item_vo, so checkDis checks
            // needCoolDown again before it reads the item.
            checkDis();
        }
    }

    private void checkDis()
    {
        if(needCoolDown)
        {
            float dis = Vector3.Distance(self.client_calc_pos, battle_item_vo.pos);
            if(dis > max_dis)
            {
                // The callback is cleared before setCoolDown runs, so walking away hides the bar
                // without reporting the item.
                call_back_when_cooldown = null; 
                needCoolDown = false;
                setCoolDown();
            }
        }
    }

    public void clearInfo()
    {
        needCoolDown = false;
        gameObject.transform.localScale = Vector3.zero;
        cool_tick = 0f;
        battle_item_vo = null;
        cool_waittime = 0f;
        max_dis = float.MaxValue;
        // The bar is set to full and the object hidden, without calling any callback.
        m_cooldown_value = 1f;
    }
}
