/*
 * Keeps the box colliders on m_go_wuding off by default and switches them all together through
 * collEnable. TriggerWuding turns them on when a fighter enters. They go off again when a
 * fighter's collision ends, or while a fighter touching them sits at a y position of exactly 0.
 */
using UnityEngine;

public class WudingItem : MonoBehaviour
{
    public GameObject m_go_wuding;

    BoxCollider[] colls;

    void Awake()
    {
        m_go_wuding.SetActive(true);
        // The colliders are cached once here, so BoxColliders added to m_go_wuding later are not
        // switched.
        colls = m_go_wuding.GetComponents<BoxCollider>();
        collEnable = false;
    }

    void OnCollisionExit(Collision other)
    {
        if (other.transform.name.StartsWith("FighterItem_"))
        {
            if(colls != null)
            {
                collEnable = false;
            }
        }
    }

    void OnCollisionStay(Collision other)
    {
        if (other.transform.name.StartsWith("FighterItem_"))
        {
            // The y position must equal 0 exactly; any small height keeps the colliders on.
            if(other.transform.position.y == 0)
            {
                if (colls != null)
                {
                    collEnable = false;
                }
            }
        }
    }

    bool mCollEnable;
    public bool collEnable
    {
        set
        {
            mCollEnable = value;
            // Before Awake has run, colls is null and only the flag is stored.
            if(colls != null)
            {
                for(int i = 0; i < colls.Length; i++)
                {
                    colls[i].enabled = mCollEnable;
                }
            }
        }
    }
}
