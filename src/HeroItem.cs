/*
 * Holds a hero model's body, sub and four gun layers that FighterItem toggles.
 */
using UnityEngine;

public class HeroItem : MonoBehaviour
{
    public GameObject m_hero_layer;
    public GameObject m_sub_layer;

    public GameObject m_m4_layer;
    public GameObject m_shot_layer;
    public GameObject m_shouqiang_layer;
    public GameObject m_jjq_layer;
}
