// Stand-in for the FogProjector component: nothing is drawn, only its enabled flag is used.
using UnityEngine;

public class FogProjector : MonoBehaviour { }
