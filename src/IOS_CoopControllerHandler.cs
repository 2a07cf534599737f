/*
 * Holds panel, text, disconnect sound and hero references; it has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class IOS_CoopControllerHandler : MonoBehaviour
{
    [Header("TvOS_ControllerHandler")]

    public RectTransform panel;
    public Text textComponent;
    public AudioSource disconnectSound;

    public Hero hero;
}
