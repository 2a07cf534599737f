using UnityEngine;
using UnityEngine.UI;

#if DUPLICATE_OF_GAMEENUMS // the fuller copy stands in GameEnums.cs
public enum MobileButtonPositionEditorMode
{
  Paused,
  Unpaused
}
#endif

public class MobileButtonPositionEditor : MonoBehaviour
{
  public static MobileButtonPositionEditor Global;

  public MobileButtonPositionEditorMode mode;
  public Image interactCircle;
  public Image groupCircle;
  public Image staticMovementCircle;

  public Image currentCircle;
  public GameObject interactContainer;
  public Text interactText;
  public GameObject groupContainer;
  public GameObject staticMovementContainer;
  public Hero hero;
  public MobileButtonArea mobileButtonArea;
  public RectTransform pauseUnpauseRectTransform;
  public RectTransform applyRectTransform;
  public Text pauseUnpauseText;
  public AudioSource sound;
  public AudioSource doneSound;
  public Text applyTextComponent;

  void Awake ()
  {
    Global = this;
  }

  void Start ()
  {
    applyTextComponent.text = LanguageManager.GetString ("Touchscreen_Apply");
  }

  public void OnEnable ()
  {
    Pause ();
  }

  public void OnDisable ()
  {
    PlayerPrefs.SetFloat ("MobileInteractButtonVerticalPercentage", mobileButtonArea.interactButtonVerticalPercentage);
    PlayerPrefs.SetFloat ("MobileButtonGroupVerticalPercentage", mobileButtonArea.buttonGroupVerticalPercentage);
    PlayerPrefs.SetFloat ("MobileButtonsHorizontalPercentage", mobileButtonArea.buttonsHorizontalPercentage);
    PlayerPrefsManager.SavePlayerPrefs ();
    SettingsManager.Global.SaveSettings ();

    Unpause ();
  }

  public void Pause ()
  {
    mode = MobileButtonPositionEditorMode.Paused;
    interactCircle.gameObject.SetActive (true);
    groupCircle.gameObject.SetActive (true);
    staticMovementCircle.gameObject.SetActive (true);
    TimeScaleHelper.SetTimeScale (0f);
    interactText.text = LanguageManager.GetString ("Touchscreen_Interact");
    pauseUnpauseText.text = LanguageManager.GetString ("Touchscreen_UnpauseAndTest");
    interactContainer.SetActive (true);
    groupContainer.SetActive (true);
    hero.ui.vm.PlaySoundEffect (sound);
  }

  public void Unpause ()
  {
    mode = MobileButtonPositionEditorMode.Unpaused;
    pauseUnpauseText.text = LanguageManager.GetString ("Touchscreen_PauseAndReposition");
    interactContainer.SetActive (false);
    interactCircle.gameObject.SetActive (false);
    groupCircle.gameObject.SetActive (false);
    staticMovementCircle.gameObject.SetActive (false);
    mobileButtonArea.changeItemIcon.gameObject.SetActive (true);
    mobileButtonArea.inventoryIcon.gameObject.SetActive (true);
    TimeScaleHelper.SetTimeScale (1f);
    hero.ui.vm.PlaySoundEffect (sound);
  }

  public void Update ()
  {
    if (hero.ui.cutsceneBlackBars.activeSelf) {
      gameObject.SetActive (false);
      return;
    }

    if (hero.ui.tutorial.enabled) {
      hero.ui.tutorial.EndTutorial ();
    }

    if (mode == MobileButtonPositionEditorMode.Paused) {
      interactContainer.SetActive (true);
      groupContainer.SetActive (true);
    }

    if (Input.touchCount > 0) {
      foreach (var touch in Input.touches) {
        Vector2 pos = touch.position;

        if (pos.x < 0) {
          pos.x *= -1f;
          pos.x = Mathf.Abs (pos.x - Screen.width);
        }

        Image selectedCircle = null;

        RectTransform interactRectTransform = interactCircle.transform.parent.GetComponent <RectTransform> ();
        Rect interactTopRect = new Rect (Screen.width * interactRectTransform.anchorMin.x - 50f, Screen.height * interactRectTransform.anchorMin.y - 50f, 100f, 100f);

        RectTransform groupRectTransform = groupCircle.transform.parent.GetComponent <RectTransform> ();
        Rect groupTopRect = new Rect (Screen.width * groupRectTransform.anchorMin.x - 50f, Screen.height * groupRectTransform.anchorMin.y - 50f, 100f, 100f);

        RectTransform staticMovementRectTransform = staticMovementCircle.transform.parent.GetComponent <RectTransform> ();
        Rect staticMovementRect = new Rect (Screen.width * staticMovementRectTransform.anchorMin.x - 50f, Screen.height * staticMovementRectTransform.anchorMin.y - 50f, 100f, 100f);

        if (interactTopRect.Contains (pos)) {
          selectedCircle = interactCircle;
        } else if (groupTopRect.Contains (pos)) {
          selectedCircle = groupCircle;
        } else if (staticMovementRect.Contains (pos)) {
          selectedCircle = staticMovementCircle;
        } else if ((pos.x >= Screen.width * 0.333f) && (pos.x <= Screen.width * 0.666f) && (touch.phase == TouchPhase.Began)) {
          if (pos.y >= Screen.height + pauseUnpauseRectTransform.anchoredPosition.y) {
            mobileButtonArea.shieldDown = false;
            switch (mode) {
              case MobileButtonPositionEditorMode.Paused:
                Unpause ();
                break;
              case MobileButtonPositionEditorMode.Unpaused:
                Pause ();
                break;
            }
          } else if (pos.y >= Screen.height + applyRectTransform.anchoredPosition.y) {
            mobileButtonArea.shieldDown = false;
            gameObject.SetActive (false);
          return;
          }
        }

        if (mode == MobileButtonPositionEditorMode.Unpaused) {
          return;
        }

        if (touch.phase == TouchPhase.Began) {
          currentCircle = selectedCircle;

          if (currentCircle != null) {
            hero.ui.vm.PlaySoundEffect (sound);
          }
        } else {
          if (currentCircle != null) {
            if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved) {
              float verticalPercentage = pos.y / Screen.height;
              float horizontalPercentage = 0f;

              if (currentCircle == groupCircle) {
                if (verticalPercentage < 0.19f) {
                  verticalPercentage = 0.19f;
                } else if (verticalPercentage > interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMin.y - 0.15f) {
                  verticalPercentage = interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMin.y - 0.15f;
                }
              } else if (currentCircle == interactCircle) {
                if (verticalPercentage > 0.82f) {
                  verticalPercentage = 0.82f;
                } else if (verticalPercentage < groupContainer.GetComponent <RectTransform> ().anchorMin.y + 0.15f) {
                  verticalPercentage = groupContainer.GetComponent <RectTransform> ().anchorMin.y + 0.15f;
                }
              } else if (currentCircle == staticMovementCircle) {
                if (verticalPercentage > 0.32f) {
                  verticalPercentage = 0.32f;
                } else if (verticalPercentage < 0.18f) {
                  verticalPercentage = 0.18f;
                }
              }

              if (currentCircle == staticMovementCircle) {
                horizontalPercentage = pos.x / Screen.width;

                if (horizontalPercentage < 0.15f) {
                  horizontalPercentage = 0.15f;
                } else if (horizontalPercentage > 0.35f) {
                  horizontalPercentage = 0.35f;
                }
              } else {
                horizontalPercentage = Mathf.Clamp (pos.x / Screen.width, 0.85f, 0.875f);
              }

              if (currentCircle == groupCircle || currentCircle == interactCircle) {
                Vector2 interactAnchorMin = interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMin;
                interactAnchorMin.x = horizontalPercentage;
                interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMin = interactAnchorMin;

                Vector2 interactAnchorMax = interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMax;
                interactAnchorMax.x = horizontalPercentage;
                interactContainer.transform.parent.GetComponent <RectTransform> ().anchorMax = interactAnchorMax;

                Vector2 groupAnchorMin = groupContainer.GetComponent <RectTransform> ().anchorMin;
                groupAnchorMin.x = horizontalPercentage;
                groupContainer.GetComponent <RectTransform> ().anchorMin = groupAnchorMin;

                Vector2 groupAnchorMax = groupContainer.GetComponent <RectTransform> ().anchorMax;
                groupAnchorMax.x = horizontalPercentage;
                groupContainer.GetComponent <RectTransform> ().anchorMax = groupAnchorMax;
                mobileButtonArea.buttonsHorizontalPercentage = horizontalPercentage;

                Vector2 currentCircleAnchorMin = currentCircle.transform.parent.GetComponent <RectTransform> ().anchorMin;
                currentCircleAnchorMin.y = verticalPercentage;
                currentCircle.transform.parent.GetComponent <RectTransform> ().anchorMin = currentCircleAnchorMin;

                Vector2 currentCircleAnchorMax = currentCircle.transform.parent.GetComponent <RectTransform> ().anchorMax;
                currentCircleAnchorMax.y = verticalPercentage;
                currentCircle.transform.parent.GetComponent <RectTransform> ().anchorMax = currentCircleAnchorMax;
              } else if (currentCircle == staticMovementCircle) {
                RectTransform currentCircleRectTransform = currentCircle.transform.parent.GetComponent <RectTransform> ();

                currentCircleRectTransform.anchorMin = new Vector2 (horizontalPercentage, verticalPercentage);
                currentCircleRectTransform.anchorMax = currentCircleRectTransform.anchorMin;

                SettingsManager.Global.savedSettings.mobileStaticMovementPositionX = horizontalPercentage;
                SettingsManager.Global.savedSettings.mobileStaticMovementPositionY = verticalPercentage;
              }

              if (currentCircle == interactCircle) {
                mobileButtonArea.interactButtonVerticalPercentage = verticalPercentage;
              } else if (currentCircle == groupCircle) {
                mobileButtonArea.buttonGroupVerticalPercentage = verticalPercentage;
              }
            }
          }
        }
      }
    } else if (currentCircle != null) {
      hero.ui.vm.PlaySoundEffect (doneSound);
      currentCircle = null;
    }
  }
}
