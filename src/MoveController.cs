/*
 * Holds references to a background object and a touch object, with no behavior of its own.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork;
using Game.FrameWork.Tools;
using Assets.Script.Common;
using Assets.Script.Serclient;
using Assets.Script.Model;
using com.zaldevex.protocol;

public class MoveController : MonoBehaviour
{
    public GameObject m_s_bg;
    public GameObject m_s_touch;

}
