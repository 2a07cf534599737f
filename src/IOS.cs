/*
 * Destroys its own GameObject in Awake, so nothing on it persists.
 */
using UnityEngine;

public class IOS : MonoBehaviour {

    public static IOS Global;

    [Header("iOS")]

    public Canvas iphoneXDevCanvas;

    private void Awake()
    {
        Destroy(gameObject);
    }
}
