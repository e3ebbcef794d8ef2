/*
 * Turns on the box colliders of the linked WudingItem when an object whose name starts with
 * "FighterItem_" enters this trigger; all other objects are ignored.
 */
using UnityEngine;
public class TriggerWuding : MonoBehaviour
{
    
    public WudingItem m_go_wuding;

    void OnTriggerEnter(Collider other)
    {
        if(other.name.StartsWith("FighterItem_"))
        {
            m_go_wuding.collEnable = true;
        }
    }
}
