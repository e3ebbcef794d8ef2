/*
 * Stores a grass id, which defaults to 1 and can be changed in the Inspector.
 */
using UnityEngine;

public class TriggerGrass : MonoBehaviour
{

    public int grass_Id = 1;
}
