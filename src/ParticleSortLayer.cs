/*
 * Sets one sorting order on the Renderer of every ParticleSystem found on this object and its
 * children.
 */
using UnityEngine;

public class ParticleSortLayer : MonoBehaviour
{
    public void setParticleSystemSortLayer(int order)
    {
        ParticleSystem[] emissions = this.GetComponentsInChildren<UnityEngine.ParticleSystem>();

        foreach (ParticleSystem emission in emissions)
        {
            emission.GetComponent<Renderer>().sortingOrder = order;
        }
    }
}
