/*
 * Hides its own GameObject the first time it wakes.
 */
using UnityEngine;

public class FireTVToggler : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);
    }
}
