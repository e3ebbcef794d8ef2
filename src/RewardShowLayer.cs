/*
 * Plays a staggered reveal of rewards. setRewardList plays a sound, destroys old slots, and queues
 * new hidden RewardItems at (0, defaultFromY) scaled to 0.2. Update releases at most one queued
 * item per 0.1 s of real time, moving it to its slot on row defaultY while it pops to 1.2 and
 * settles at 1. curIndex counts placed items across calls until clearInfo resets it. Once more
 * than 8 items have been placed, the whole layer is scaled down.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class RewardShowLayer : MonoBehaviour
{
    public GameObject m_slot_layer;

    /// <summary>
    /// Starting x offsets: 0 for an odd count and -70 for an even one, so items sit symmetric
    /// around 0.
    /// </summary>
    private int start_num_jishu = 0;
    private int start_num_oushu = -70;

    private int mDefaultY = 260;
    private Vector3 start_scale = new Vector3(0.2f, 0.2f, 0.2f);
    private Vector3 vec_big = new Vector3(1.2f, 1.2f, 1.2f);
    private Vector3 vec_normal = new Vector3(1.0f, 1.0f, 1.0f);

    private int mDefaultFromY = 0;

    private Queue<RewardItem> itemQueue = new Queue<RewardItem>();
    private int curIndex = 0;
    private float waittick = 0;
    private bool isjishu = true;

    public int defaultY
    {
        set { mDefaultY = value; }
    }

    public int defaultFromY
    {
        set { mDefaultFromY = value; }
    }

    public void setRewardList(List<RewardDropVO> rewardlist)
    {
        Common.audio.PlayAudioEffectSound(Common.res.GetEffectSound("open_box"));
        MyTools.DestroyChildren(m_slot_layer.gameObject);

        int len = rewardlist.Count;
        // isjishu is true for an odd count and picks the layout used in Update. curIndex and
        // waittick are not reset here; clearInfo does that.
        isjishu = (len % 2) == 0 ? false : true;
        itemQueue.Clear();
        for (int i = 0; i < rewardlist.Count; i++)
        {
            RewardItem item = Common.res.AddChildLocal(m_slot_layer, "UI/Reward/RewardItem")
                .GetComponent<RewardItem>();
			item.gameObject.SetActive (false);
            item.transform.localPosition = new Vector3(0, mDefaultFromY, 0);
            item.vo = rewardlist[i];
            item.transform.localScale = start_scale;
            itemQueue.Enqueue(item);
        }
    }

    void Update()
    {
        // waittick of 0 means nothing has been released yet, so the first item goes at once. After
        // that the loop stops until 0.1 s of realtimeSinceStartup has passed, which ignores
        // Time.timeScale.
        while (itemQueue.Count > 0
            && (waittick == 0 || (Time.realtimeSinceStartup - waittick) >= 0.1f))
        {
            waittick = Time.realtimeSinceStartup;
            RewardItem item = itemQueue.Dequeue();
			item.gameObject.SetActive (true);
            int sum = 0;
            int end_num = 70 * 2;
            float endnum;
            // Slots alternate sides 140 apart. For an odd count, indexes 0, 1, 2, 3 give x of 0,
            // -140, 140, -280; for an even count they give -70, 70, -210, 210.
            if (!isjishu)
            {
                sum = start_num_oushu;
                end_num = Mathf.CeilToInt(curIndex * 0.5f) * 140;
                if ((curIndex % 2) == 0)
                {
                    end_num = -end_num;
                }
            }
            else
            { 
                sum = start_num_jishu;
                end_num = Mathf.CeilToInt(curIndex * 0.5f) * 140;
                if ((curIndex % 2) != 0)
                {
                    end_num = -end_num;
                }
            }

            endnum = sum + end_num; ;
             
            // The move lasts 0.2 s, matching the 0.15 s pop plus the 0.05 s settle.
            item.transform.DOLocalMove(new Vector3(endnum, mDefaultY, 0), 0.2f);
            item.transform.DOScale(vec_big, 0.15f).OnComplete(() =>
            {
                item.transform.DOScale(vec_normal, 0.05f);
            });
            curIndex++;
        }

        // With more than 8 placed items the layer scales to 8/curIndex, so 10 items give 0.8.
        if (curIndex > 8)
        {
            float x = 8f / curIndex;
            this.gameObject.transform.localScale = new Vector3(x, x, x);
        }
    }

    public void clearInfo()
    {
        itemQueue.Clear();
        curIndex = 0;
        waittick = 0;
        isjishu = true;

        MyTools.DestroyChildren(m_slot_layer.gameObject);
    }
}
