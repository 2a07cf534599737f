/*
 * Holds public references to a disconnect panel, its Text component and a sound; it has no
 * behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerDisconnectHandler : MonoBehaviour
{
    public GameObject controllerDisconnectPanel;

    public Text disconnectTextComponent;

    public AudioSource disconnectedSound;
}
