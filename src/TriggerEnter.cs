/*
 * Holds one GameObject reference, with no behavior of its own.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour
{
    public GameObject m_go_wuding;
}
