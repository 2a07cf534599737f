/*
 * Hides its own GameObject the first time it wakes.
 */
using UnityEngine;

public class WiiUToggler : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);
    }
}
