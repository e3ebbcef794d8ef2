// Stand-in for the asset-store ParticleScaler component: no particles are simulated, the scale is only kept.
using UnityEngine;

public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1f;
}
