/*
 * Hides its own GameObject the first time it wakes.
 */
using UnityEngine;

public class XboxOneToggler : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);
    }
}
