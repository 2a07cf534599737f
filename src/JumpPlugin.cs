/*
 * Deactivates its own GameObject in Awake, so it stays inactive until other code reactivates it.
 */
using UnityEngine;
using UnityEngine.UI;


public class JumpPlugin : MonoBehaviour
{
    [Header("Jump Plugin")]
    public PlayFabManager playFabManager;

    [Header("Canvas")]
    public GameObject gameObject_notLoggedIntoJump;
    public GameObject gameObject_gettingSavedData;

    void Awake()
    {
        gameObject.SetActive(false);
    }
}
