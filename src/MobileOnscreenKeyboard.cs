/*
 * Holds only a static Global reference to an instance of itself.
 */
using UnityEngine;

using UnityEngine.UI;

public class MobileOnscreenKeyboard : MonoBehaviour
{
  public static MobileOnscreenKeyboard Global;
}
