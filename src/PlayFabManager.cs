/*
 * Component that exposes a PlayFabId string in the inspector and has no behaviour of its own.
 */
using PlayFab;
using UnityEngine;


public class PlayFabManager : MonoBehaviour
{
    [Header("PlayFab Manager")]
    public string PlayFabId;
}
