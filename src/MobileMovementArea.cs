/*
 * Turns touches in the lower-left region of the screen into the movingLeft and movingRight flags,
 * in either Slider or Static mode as read from saved settings. Each Update resizes a BoxCollider2D
 * to cover that region in world space, then tests every touch against it. Slider mode measures
 * horizontal drag from a moving anchor with a threshold, and keeps the last direction until a
 * reversal passes a larger threshold. Static mode compares the touch with the fixed centre of the
 * static triangles. previousTouchPosition, touchBeganWasValid and hasBeenTouched carry state
 * across frames, and these methods also show or hide the triangle graphics and colour the static
 * arrows.
 */
using UnityEngine;

public class MobileMovementArea : MonoBehaviour
{
  public static MobileMovementArea Global;

  public Hero hero;
  public BoxCollider2D box;
  /// <summary>
  /// In slider mode, the pixel point that drag is measured from; in static mode, the static
  /// triangles' centre converted to pixels.
  /// </summary>
  public Vector2 previousTouchPosition;
  public bool movingRight;
  public bool movingLeft;
  /// <summary>
  /// A fraction of screen width: a drag must cover half of it to start moving, and all of it to
  /// reverse direction.
  /// </summary>
  public float thumbRollThreshold ;
  /// <summary>
  /// Stays false until a usable touch lands in the area; the triangles are neither shown nor hidden
  /// while it is false.
  /// </summary>
  public bool hasBeenTouched;
  public RectTransform movementTrianglesSlider;
  public RectTransform movementTrianglesStatic;
  public MobileButtonArea mobileButtonArea;
  /// <summary>
  /// Set when a touch begins and is not ignored; cleared only when no touches remain. Moves and
  /// holds count only while it is set.
  /// </summary>
  public bool touchBeganWasValid;

  [Header ("Static Movement Colors")]
  public Color staticMovementColorIdle;
  public Color staticMovementColorActive;
  public UnityEngine.UI.Image staticMovementArrowLeftImage;
  public UnityEngine.UI.Image staticMovementArrowRightImage;

  void Awake ()
  {
    Global = this;
  }

  public void Start ()
  {
    hasBeenTouched = false;
    ResetMovementTrianglesAnchoredPosition ();
    // Restores the static triangles to the position saved in settings; the anchors are collapsed
    // to a single point.
    movementTrianglesStatic.anchorMin = SettingsManager.Global.savedSettings.MobileStaticMovementPosition;
    movementTrianglesStatic.anchorMax = movementTrianglesStatic.anchorMin;
    OnMovementTypeChanged ();
  }

  public void OnMovementTypeChanged ()
  {
    ActivateDesiredMovementTriangles ();
  }

  public void ResetMovementTrianglesAnchoredPosition ()
  {
    Vector2 anchoredPosition = movementTrianglesSlider.anchoredPosition;
    // Puts the slider triangles at 18% of the screen width, for example 345.6 pixels on a
    // 1920-wide screen.
    anchoredPosition.x = Screen.width * 0.18f;
    movementTrianglesSlider.anchoredPosition = anchoredPosition;
  }

  /// <summary>
  /// Only hides the triangles of the mode not in use and never activates either set; Update shows
  /// them once they are touched.
  /// </summary>
  public void ActivateDesiredMovementTriangles ()
  {
    MobileMovementTouchType movementTouchType = SettingsManager.Global.savedSettings.mobileMovementTouchType;

    if (movementTouchType == MobileMovementTouchType.Slider) {
      if (movementTrianglesStatic.gameObject.activeSelf) {
        movementTrianglesStatic.gameObject.SetActive (false);
      }
    } else if (movementTouchType == MobileMovementTouchType.Static) {
      if (movementTrianglesSlider.gameObject.activeSelf) {
        movementTrianglesSlider.gameObject.SetActive (false);
      }
    } else {
      // Any other enum value only logs and changes nothing.
      Debug.LogError ("Error: MobileMovementTouchType is invalid.");
    }
  }

  public void Update ()
  {
    // Last frame's flags drive the direction decisions below; the fields are then reset, so a
    // frame with no qualifying touch leaves both false.
    bool wasMovingRightLastFrame = movingRight;
    bool wasMovingLeftLastFrame = movingLeft;

    movingRight = false;
    movingLeft = false;

    // update touch area position and size
    Vector3 screenMin = Camera.main.ScreenToWorldPoint (Vector3.zero);
    // The area runs from the bottom-left corner to half the width and three quarters of the
    // height; on 1920x1080 that is pixels 0 to 960 across and 0 to 810 up.
    Vector3 screenMax = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width * 0.5f, Screen.height * 0.75f, 0));
    transform.position = (screenMin + screenMax) * 0.5f;
    Vector2 size = box.size;
    size.x = screenMax.x - screenMin.x;
    size.y = screenMax.y - screenMin.y;
    box.size = size;

    bool touchIsValidInput = false;

    if (Input.touchCount > 0) {
      foreach (Touch touch in Input.touches) {
        Vector2 touchPosition = touch.position;

        // A negative x is mirrored: x = -100 on a 1920-wide screen becomes 100, then |100 - 1920|
        // = 1820.
        if (touchPosition.x < 0) {
          touchPosition.x *= -1f;
          touchPosition.x = Mathf.Abs (touchPosition.x - Screen.width);
        }

        if (box.OverlapPoint (Camera.main.ScreenToWorldPoint (touchPosition))) {
          Touch selectedTouch = touch;
          MobileMovementTouchType movementTouchType = SettingsManager.Global.savedSettings.mobileMovementTouchType;

          if (movementTouchType == MobileMovementTouchType.Slider) {
            // Touches that begin while the next-item or pause button is held are ignored.
            bool ignoreTouch = mobileButtonArea.nextItemDown || mobileButtonArea.pauseDown;

            // Since && binds tighter than ||, any touch that is not beginning counts, and a
            // beginning touch counts only if it is not ignored.
            if (selectedTouch.phase == TouchPhase.Began && ignoreTouch == false || selectedTouch.phase != TouchPhase.Began) {
              hasBeenTouched = true; // optimization so that these movementTriangles aren't displayed before we even interact with the movement area
            }

            if (selectedTouch.phase == TouchPhase.Began) {
              if (ignoreTouch == false) {
                previousTouchPosition = touchPosition;
                touchIsValidInput = true;
                touchBeganWasValid = true;
              }
            }

            // Moves and holds after an ignored start are skipped for this touch.
            if (touchBeganWasValid == false) {
              continue;
            }

            if (selectedTouch.phase == TouchPhase.Moved) {
              touchIsValidInput = true;

              if (wasMovingRightLastFrame == false && wasMovingLeftLastFrame == false) {
                // From rest, moving needs half the threshold: with width 1920 and threshold 0.05,
                // that is a 48-pixel drag. Reversing later needs the full 96 pixels.
                if (touchPosition.x > previousTouchPosition.x && (touchPosition.x - previousTouchPosition.x) >= ((Screen.width * thumbRollThreshold) * 0.5f)) {
                  movingRight = true;
                  previousTouchPosition = touchPosition;
                } else if (touchPosition.x < previousTouchPosition.x && (previousTouchPosition.x - touchPosition.x) >= ((Screen.width * thumbRollThreshold) * 0.5f)) {
                  movingLeft = true;
                  previousTouchPosition = touchPosition;
                } else {
                  // A drag below the threshold keeps last frame's state, which here is standing
                  // still.
                  movingRight = wasMovingRightLastFrame;
                  movingLeft = wasMovingLeftLastFrame;
                }
              } else if (wasMovingRightLastFrame) {
                // Any move that is not leftward re-anchors, so the anchor tracks the
                // furthest-right point and a reversal is measured from there.
                if (touchPosition.x >= previousTouchPosition.x) {
                  movingRight = true;
                  previousTouchPosition = touchPosition;
                } else if (touchPosition.x < previousTouchPosition.x && (previousTouchPosition.x - touchPosition.x) >= (Screen.width * thumbRollThreshold)) {
                  movingLeft = true;
                  previousTouchPosition = touchPosition;
                } else {
                  movingRight = wasMovingRightLastFrame;
                  movingLeft = wasMovingLeftLastFrame;
                }
              } else if (wasMovingLeftLastFrame) {
                // Mirror of the rightward case: continuing left re-anchors, and turning right
                // needs the full threshold.
                if (touchPosition.x > previousTouchPosition.x && (touchPosition.x - previousTouchPosition.x) >= (Screen.width * thumbRollThreshold)) {
                  movingRight = true;
                  previousTouchPosition = touchPosition;
                } else if (touchPosition.x <= previousTouchPosition.x) {
                  movingLeft = true;
                  previousTouchPosition = touchPosition;
                } else {
                  movingRight = wasMovingRightLastFrame;
                  movingLeft = wasMovingLeftLastFrame;
                }
              }
            } else if (selectedTouch.phase == TouchPhase.Stationary) {
              // A finger held still keeps whatever direction it had last frame.
              touchIsValidInput = true;
              movingRight = wasMovingRightLastFrame;
              movingLeft = wasMovingLeftLastFrame;
            }

            // On a new touch the triangles jump to the touch point; after that only their x
            // follows the anchor, so the graphic slides horizontally.
            if (selectedTouch.phase == TouchPhase.Began) {
              movementTrianglesSlider.anchoredPosition = previousTouchPosition;
            } else {
              Vector2 anchoredPosition = movementTrianglesSlider.anchoredPosition;
              anchoredPosition.x = previousTouchPosition.x;
              movementTrianglesSlider.anchoredPosition = anchoredPosition;
            }
          } else if (movementTouchType == MobileMovementTouchType.Static) {
            bool ignoreTouch = mobileButtonArea.nextItemDown || mobileButtonArea.pauseDown;

            if (selectedTouch.phase == TouchPhase.Began && ignoreTouch == false || selectedTouch.phase != TouchPhase.Began) {
              hasBeenTouched = true; // optimization so that these movementTriangles aren't displayed before we even interact with the movement area
            }

            if (selectedTouch.phase == TouchPhase.Began) {
              if (ignoreTouch == false) {
                RectTransform movementTrianglesStaticRectTransform = movementTrianglesStatic.GetComponent <RectTransform> ();
                // The static centre is turned into pixels; an anchor of (0.25, 0.25) on 1920x1080
                // gives (480, 270).
                previousTouchPosition = new Vector2 (Screen.width * movementTrianglesStaticRectTransform.anchorMin.x, Screen.height * movementTrianglesStaticRectTransform.anchorMin.y);
                touchIsValidInput = true;
                touchBeganWasValid = true; // gets used for static movement type
              }
            }

            if (touchBeganWasValid) {
              // The beginning phase is also judged here, so a press acts at once. There is no
              // threshold, so one pixel off centre picks a side; a touch exactly on centre from
              // rest keeps last frame's state.
              if (selectedTouch.phase == TouchPhase.Moved || selectedTouch.phase == TouchPhase.Began) {
                touchIsValidInput = true;

                if (wasMovingRightLastFrame == false && wasMovingLeftLastFrame == false) {
                  if (touchPosition.x > previousTouchPosition.x) {
                    movingRight = true;
                  } else if (touchPosition.x < previousTouchPosition.x) {
                    movingLeft = true;
                  } else {
                    movingRight = wasMovingRightLastFrame;
                    movingLeft = wasMovingLeftLastFrame;
                  }
                } else if (wasMovingRightLastFrame) {
                  // Once moving right, a touch level with the centre stays right; any leftward
                  // offset switches to left.
                  if (touchPosition.x >= previousTouchPosition.x) {
                    movingRight = true;
                  } else if (touchPosition.x < previousTouchPosition.x) {
                    movingLeft = true;
                  } else {
                    movingRight = wasMovingRightLastFrame;
                    movingLeft = wasMovingLeftLastFrame;
                  }
                } else if (wasMovingLeftLastFrame) {
                  if (touchPosition.x > previousTouchPosition.x) {
                    movingRight = true;
                  } else if (touchPosition.x <= previousTouchPosition.x) {
                    movingLeft = true;
                  } else {
                    movingRight = wasMovingRightLastFrame;
                    movingLeft = wasMovingLeftLastFrame;
                  }
                }
              } else if (selectedTouch.phase == TouchPhase.Stationary) {
                touchIsValidInput = true;
                movingRight = wasMovingRightLastFrame;
                movingLeft = wasMovingLeftLastFrame;
              }
            }
          }
        }
      }
    } else {
      // Lifting every finger invalidates the touch, so the next touch must begin again before it
      // moves the hero.
      touchBeganWasValid = false;
    }

    if (touchBeganWasValid) {
      if (hasBeenTouched) {
        MobileMovementTouchType movementTouchType = SettingsManager.Global.savedSettings.mobileMovementTouchType;

        if (movementTouchType == MobileMovementTouchType.Slider) {
          // Both & and && here act as logical AND; slider triangles appear only while fewer than
          // three rooms exist, input is valid, the hero can act, and neither the weapon wheel nor
          // the massive GUI is open.
          if (hero.levelCreator.roomsCreated.Count < 3 & touchIsValidInput == true && hero.CanDoStuff () && movementTrianglesSlider.gameObject.activeSelf == false && hero.ui.weaponWheel.IsActive () == false && hero.ui.massiveGui.gameObject.activeSelf == false) {
            movementTrianglesSlider.gameObject.SetActive (true);
          } else if ((movementTrianglesSlider.gameObject.activeSelf && hero.CanDoStuff () == false || touchIsValidInput == false || hero.ui.weaponWheel.IsActive () || hero.ui.massiveGui.gameObject.activeSelf) == true) {
            movementTrianglesSlider.gameObject.SetActive (false);
          }
        } else if (movementTouchType == MobileMovementTouchType.Static) {
          if (hero.CanDoStuff () && movementTrianglesStatic.gameObject.activeSelf == false && hero.ui.weaponWheel.IsActive () == false && hero.ui.massiveGui.gameObject.activeSelf == false) {
            movementTrianglesStatic.gameObject.SetActive (true);
          } else if (movementTrianglesStatic.gameObject.activeSelf && (hero.CanDoStuff () == false || hero.ui.weaponWheel.IsActive () || hero.ui.massiveGui.gameObject.activeSelf) && !(MobileButtonPositionEditor.Global && MobileButtonPositionEditor.Global.gameObject.activeSelf)) {
            movementTrianglesStatic.gameObject.SetActive (false);
          }
        }
      } else {
        // If the wheel or GUI is open before the area is marked touched, it is marked now, so the
        // hiding rules run from the next frame.
        if (hero.ui.massiveGui.gameObject.activeSelf || hero.ui.weaponWheel.IsActive ()) {
          hasBeenTouched = true;
        }
      }
    }

    if (SettingsManager.Global.savedSettings.mobileMovementTouchType == MobileMovementTouchType.Static) {
      // While the position editor is open, both arrows stay idle whatever the flags say.
      if (MobileButtonPositionEditor.Global && MobileButtonPositionEditor.Global.gameObject.activeSelf) {
        staticMovementArrowLeftImage.color = staticMovementColorIdle;
        staticMovementArrowRightImage.color = staticMovementColorIdle;
      } else {
        // Only the arrow for the current direction is lit; left is checked first.
        if (movingLeft) {
          staticMovementArrowLeftImage.color = staticMovementColorActive;
          staticMovementArrowRightImage.color = staticMovementColorIdle;
        } else if (movingRight) {
          staticMovementArrowLeftImage.color = staticMovementColorIdle;
          staticMovementArrowRightImage.color = staticMovementColorActive;
        } else {
          staticMovementArrowLeftImage.color = staticMovementColorIdle;
          staticMovementArrowRightImage.color = staticMovementColorIdle;
        }
      }
    }
  }
}
