/*
 * Passes trigger contacts with grass (TriggerGrass) and house (TriggerEnter) volumes on to the
 * FighterItem on the same object, which stores their ids. For the local fighter it also hides the
 * house's m_go_wuding while inside and shows it again on exit.
 */
using UnityEngine;

/// <summary>
/// 刚体触发器
/// </summary>
public class FighterTrigger : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake from the same GameObject, so a FighterItem must sit beside this component.
    /// </summary>
    FighterItem fighterItem;
    Color hide = new Color(1, 1, 1, 0.5f);
    Color show = new Color(1, 1, 1, 1);

    void Awake()
    {
        fighterItem = gameObject.GetComponent<FighterItem>();
    }
    void OnTriggerEnter(Collider other)
    {
        TriggerGrass tg = other.GetComponent<TriggerGrass>();
        if (tg != null)
        {
            fighterItem.is_in_grass_Id = tg.grass_Id;
        }
        TriggerEnter source = other.GetComponent<TriggerEnter>();
        if (source != null)
        {
            // The instance id of m_go_wuding serves as the house id.
            fighterItem.houseHashInstanceId = source.m_go_wuding.GetInstanceID();
            if (fighterItem.vo.isSelf)
            {
                source.m_go_wuding.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Picks the id up again when it is -1 while still overlapping, for example after leaving one
    /// of two overlapping grass areas cleared it.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (fighterItem.is_in_grass_Id == -1)
        {
            TriggerGrass tg = other.GetComponent<TriggerGrass>();
            if (tg != null)
            {
                fighterItem.is_in_grass_Id = tg.grass_Id;
            }
        }

        if (fighterItem.houseHashInstanceId == -1)
        {
            TriggerEnter source = other.GetComponent<TriggerEnter>();
            if (source != null)
            {
                int preHouseInstanceId = source.m_go_wuding.GetInstanceID();
                if (fighterItem.vo.isSelf && fighterItem.houseHashInstanceId != preHouseInstanceId)
                {
                    source.m_go_wuding.SetActive(false);
                }
                fighterItem.houseHashInstanceId = preHouseInstanceId;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        TriggerGrass tg = other.GetComponent<TriggerGrass>();
        if (tg != null)
        {
            fighterItem.is_in_grass_Id = -1;
        }
        TriggerEnter source = other.GetComponent<TriggerEnter>();
        if (source != null)
        {
            fighterItem.houseHashInstanceId = -1;
            if (fighterItem.vo.isSelf)
            {
                source.m_go_wuding.SetActive(true);
            }
        }

    }
}
