/*
 * Gives one sorting order to the renderers on this object and its active children: each particle
 * system's Renderer, then every MeshRenderer and SpriteRenderer, so they all draw at the same
 * order.
 */
using UnityEngine;

public class UpdateAllSortLayer : MonoBehaviour {
    public void setAllSortLayer(int order)
    {
        ParticleSystem[] pa  = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < pa.Length; i++)
        {
            pa[i].GetComponent<Renderer>().sortingOrder = order;
        }


        MeshRenderer[] pm = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < pm.Length; i++)
        {
            pm[i].sortingOrder = order;
        }

        SpriteRenderer[] pr = GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < pr.Length; i++)
        {
            pr[i].sortingOrder = order;
        }

    }
}
