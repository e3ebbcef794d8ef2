/*
 * Inspector settings for a terrain object: whether it is grass, plus its hide type and shade type;
 * it has no behavior of its own.
 */
using UnityEngine;
using Assets.Script.Serclient;
using Assets.Script.Common;
using Game.FrameWork.Interfaces;

public class TerrainConfig : MonoBehaviour
{
    [SerializeField]
    public bool is_grass;

    [SerializeField]
    public E_Hide_Type e_hide_type;

    [SerializeField]
    public E_Shade_Type e_shade_type;

}
