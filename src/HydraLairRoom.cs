/*
 * Holds the prefab references a level creator room of this kind carries, as serializable public
 * fields set in the Unity inspector; the class adds no behaviour of its own.
 */
using System; using UnityEngine;

[Serializable]
public class HydraLairRoom : LevelCreatorRoom
{

    public GameObject grimeContainerPrefab;
    public GameObject grimeOnBlocksPrefab;
    public GameObject managerPrefab;
    public GameObject splashCreatorPrefab;
    public GameObject waterBubblesPrefab;
    public GameObject waterContainerPrefab;
    public GameObject waterSurfacePoppingPrefab;
    public GameObject fadeToBlackPrefab;
    public GameObject waterGlowPrefab;
    public GameObject hydraPrefab;
    public GameObject waterDamageTriggerPrefab;
    public GameObject wallBlockPrefab;
}
