/*
 * Publishes a scene-wide ShrineManager.Global in Awake, holding an allowShrines switch that
 * defaults to false.
 */
using UnityEngine;

public class ShrineManager : MonoBehaviour
{
    public static ShrineManager Global;

    public bool allowShrines = false;

    void Awake()
    {
        Global = this;
    }
}
