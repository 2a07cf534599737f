/*
 * Removes its own panel and game object as soon as it wakes, so its other fields are never read
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileCoopTouchHandler : MonoBehaviour
{
  [Header ("Mobile Co-op Touch Handler")]
  public Hero hero;
  public RectTransform rectTransform_panel;
  public Text text_sentence;
  public Text text_exitToSingleplayer;
  public Text text_stayInLocalCoop;

  void Awake ()
  {
    Destroy (rectTransform_panel.gameObject);
    Destroy (gameObject);
  }
}
