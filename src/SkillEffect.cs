/*
 * Drives a particle or animated effect placed under a parent object. Start pushes the render queue
 * and a sorting order onto the child renderers, and playEffect records the start time and the
 * callback. Update then fires the callback once, at triggerTime or when the root ParticleSystem
 * stops, whichever comes first. It passes the object to MyTools.Destroy at destroyTime or when the
 * particles stop. Looping effects skip all of this in Update. Create and CreateAndReturn fetch the
 * effect through Common.res.GetUIFx and start it.
 */
using System;
using UnityEngine;

public class SkillEffect : MonoBehaviour
{
    public bool looping;

    public float triggerTime;
    public float destroyTime;
    public float flySpeed;
    public Boolean isAnimation = false;

    private ParticleSystem mEffect;
    private MyTools.CallBack mTriggerCall;
    private Boolean mHasTriggered;
    private Boolean mPlaying;
    private float mStartPlayTime;

    /// <summary>
    /// Start derives the sorting order by subtracting 3000 from this value, so the default of 4000
    /// gives order 1000.
    /// </summary>
    public int renderQueue = 4000;
    // Use this for initialization
    void Start()
    {
        ParticleSystem[] emissions = this.transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < emissions.Length; i++)
        {
            // Reading Renderer.material gives this renderer its own material instance, so the
            // queue change does not touch the shared asset.
            emissions[i].GetComponent<Renderer>().material.renderQueue = renderQueue;
            emissions[i].GetComponent<Renderer>().sortingOrder = renderQueue - 3000;
        }

        MeshRenderer[] meshes = this.transform.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshes.Length; i++)
        {
            meshes[i].material.renderQueue = renderQueue;
            meshes[i].sortingOrder = renderQueue - 3000;
        }
    }

    public void playEffect(MyTools.CallBack triggerCall)
    {
        mTriggerCall = triggerCall;
        mStartPlayTime = Time.realtimeSinceStartup;
        // Only a ParticleSystem on this object itself is used. Without one, the stop check in
        // Update never runs and only destroyTime ends the effect.
        mEffect = gameObject.GetComponent<ParticleSystem>();
        mPlaying = true;
        mHasTriggered = false;
    }

    void Update()
    {
        if (!mPlaying || looping)
        {
            return;
        }
        //销毁时间；
        if (destroyTime != 0 && (Time.realtimeSinceStartup - mStartPlayTime) >= destroyTime)
        {
            MyTools.Destroy(gameObject);
        }
        //执行时间到达后，执行带入的回调函数
        if (!mHasTriggered && (Time.realtimeSinceStartup - mStartPlayTime) >= triggerTime)
        {
            mHasTriggered = true;
            if (mTriggerCall != null)
            {
                mTriggerCall();
            }
            // Cleared so the callback cannot run again from the stop check below.
            mTriggerCall = null;         
        }
       
        if (mEffect != null && !mEffect.isPlaying)
        {
            // Skips the call when the callback's target prints as the string "null".
            if (!mHasTriggered && mTriggerCall != null && (mTriggerCall.Target == null || mTriggerCall.Target.ToString() != "null"))
            {
                mTriggerCall();
            }
            mTriggerCall = null;
            if (isAnimation)
            {
                MyTools.Destroy(gameObject);
            }
            if (mEffect != null)
            {
                MyTools.Destroy(gameObject);
            }
            mPlaying = false;
        }

    }

    /// <summary>
    /// 创建UI后面的粒子动画，走完后执行回调函数；
    /// </summary>
    /// <param name="fxName"></param>
    /// <param name="callFun"></param>
    /// <param name="parent"></param>
    public static void Create(string fxName, MyTools.CallBack callFun, GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        SkillEffect m_effect = null;
        Common.res.GetUIFx(fxName, delegate (UnityEngine.Object asset)
        {
            m_effect = (asset as GameObject).GetComponent<SkillEffect>();
            m_effect.transform.parent = parent.transform;
            m_effect.transform.localPosition = Vector3.zero;
            if (m_effect.isAnimation)
            {
                m_effect.transform.localScale = Vector3.one;
            }
            m_effect.playEffect(callFun);
        });
    }
    /// <summary>
    /// 创建并返回粒子动画
    /// </summary>
    /// <param name="fxName"></param>
    /// <param name="callFun">回调函数</param>
    /// <param name="parent">父物体</param>
    /// <returns></returns>
    public static GameObject CreateAndReturn(string fxName, MyTools.CallBack callFun, GameObject parent)
    {
        SkillEffect m_effect = null;
        GameObject returnGo = null;
        Common.res.GetUIFx(fxName, delegate (UnityEngine.Object asset)
        {
            returnGo = (GameObject)asset;
            m_effect = (asset as GameObject).GetComponent<SkillEffect>();
            m_effect.transform.parent = parent.transform;
            m_effect.transform.localPosition = Vector3.zero;
            if (m_effect.isAnimation)
            {
                m_effect.transform.localScale = Vector3.one;
            }
            m_effect.playEffect(callFun);
        });

        // returnGo is set only inside the GetUIFx callback, so it is non-null here only if GetUIFx
        // runs that callback before returning.
        return returnGo;
    }
}
