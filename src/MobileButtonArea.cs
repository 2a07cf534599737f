/*
 * Turns raw touches into per-frame button flags that other scripts read, and keeps the on-screen
 * touch controls laid out and shown to match the game's state. Start places the button groups from
 * the screen's aspect ratio and any saved PlayerPrefs values. Each Update clears the flags and
 * rebuilds them from Input.touches. It hit-tests each finger against screen regions, and the
 * region set depends on whether massiveGui, the weapon wheel or normal play is showing. It then
 * fades, scales and toggles the visuals. LateUpdate runs after other scripts' Update, so it syncs
 * labels and visibility with state they set this frame.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using System.Text;
using UnityEngine.UI;

public class MobileButtonArea : MonoBehaviour
{
	/// <summary>
	/// Read throughout for its ui, inventory, isAlive and CanDoStuff(); a missing reference throws
	/// on the first Start or Update.
	/// </summary>
	public Hero hero;
	/// <summary>
	/// Only its movementTrianglesSlider is touched here, moved vertically in Start.
	/// </summary>
	public MobileMovementArea movementArea;
	public Text shieldText;
	public Text jumpTextComponent;

	/// <summary>
	/// Flags come in pairs: the plain flag is true while a finger sits in the region this frame,
	/// and the Down flag is true only on the frame the touch began. Update resets them every frame.
	/// </summary>
	public bool jump;
	public bool jumpDown;
	public bool attack;
	public bool attackDown;
	public bool attackUp;
	/// <summary>
	/// shield is not reset in Update; taps toggle it, so it persists between frames until tapped
	/// again or cancelled by an attack press.
	/// </summary>
	public bool shield;
	public bool shieldDown;
	public bool shieldUp;
	public bool interact;
	public bool interactDown;
	public bool nextItemDown;

	public GameObject panel;
	public Image top;
	public Image bottomLeft;
	public Image bottomRight;
	public Text bottomLeftText;

	public RectTransform interactPanel;
	public Image interactImage;

	public GameObject iconsContainer;
	public Image changeItemIcon;
	public Text pauseText;
	public Image inventoryIcon;
	public Image wheelIcon;
	public Image wheelIconGlow;

	public GameObject trianglePanel;
	public Image triangleUpImage;
	public Image triangleDownImage;
	public bool triangleUp;
	public bool triangleUp_Down;
	public bool triangleDown;
	public bool triangleDown_Down;
	public Image escapeImage;
	public bool escape;
	public bool escapeDown;
	public Image confirmImage;
	public bool confirm;
	public bool confirmDown;
	public bool showInventory;
	public bool showInventoryDown;
	public bool pause;
	public bool pauseDown;
	public bool wheel;
	public bool wheelDown;

	/// <summary>
	/// Set only on a touch that begins while the high scores GUI is active.
	/// </summary>
	public bool highScoreLeftDown;
	public bool highScoreRightDown;

	public GameObject youAcquiredAnItem;
	public bool needToShowHowToSwitchItems;
	public GameObject youAcquiredAGarment;
	public bool needToShowHowToOpenInventory;

	public GameObject massiveGuiButtonsContainer;
	public GameObject massiveGuiCancelObject;
	public Text massiveGuiCancelText;
	public GameObject massiveGuiConfirmObject;
	public Text massiveGuiConfirmText;

	/// <summary>
	/// True when height/width is at least 0.7, set once in Start.
	/// </summary>
	public bool screenIsFourThree;
	/// <summary>
	/// Fractions of the screen in the 0..1 range. They serve both as RectTransform anchor values in
	/// Start and as hit-test thresholds in Update.
	/// </summary>
	public float interactButtonVerticalPercentage;
	public float buttonGroupVerticalPercentage;
	public float buttonsHorizontalPercentage;

	public MobileButtonPositionEditor mobileButtonPositionEditor;

	/// <summary>
	/// Leaves the triangle panel, icons, button panel and interact button inactive.
	/// </summary>
	public void DisableGameObjects()
	{
		trianglePanel.SetActive(true);
		trianglePanel.SetActive(false);
		iconsContainer.SetActive(false);
		panel.SetActive(false);
		interactImage.gameObject.SetActive(false);
	}

	public void Start()
	{
		jumpTextComponent.text = LanguageManager.GetString("Touchscreen_Jump");

		// Defaults for wide screens, later replaced by the 4:3 branch or by saved values.
		interactButtonVerticalPercentage = 0.666f;
		buttonGroupVerticalPercentage = 0.333f;
		buttonsHorizontalPercentage = 0.85f;

		// For example, 1080/1920 = 0.5625 takes the wide branch with the slider at 0.333 of
		// height; 1536/2048 = 0.75 takes the 4:3 branch with the slider at 0.25 * 1536 = 384.
		float screenRatio = Screen.height * 1.0f / Screen.width;
		if (screenRatio >= 0.7f)
		{
			screenIsFourThree = true;
			interactButtonVerticalPercentage = 0.58f;
			buttonGroupVerticalPercentage = 0.29f;

			Vector2 triSliderPos = movementArea.movementTrianglesSlider.anchoredPosition;
			triSliderPos.y = Screen.height * 0.25f;
			movementArea.movementTrianglesSlider.anchoredPosition = triSliderPos;
		}
		else
		{
			screenIsFourThree = false;

			Vector2 triSliderPos = movementArea.movementTrianglesSlider.anchoredPosition;
			triSliderPos.y = Screen.height * 0.333f;
			movementArea.movementTrianglesSlider.anchoredPosition = triSliderPos;
		}

		// Saved values win over both the defaults and the aspect-based values when present.
		if (PlayerPrefs.HasKey("MobileInteractButtonVerticalPercentage"))
		{
			interactButtonVerticalPercentage = PlayerPrefs.GetFloat("MobileInteractButtonVerticalPercentage");
		}

		if (PlayerPrefs.HasKey("MobileButtonGroupVerticalPercentage"))
		{
			buttonGroupVerticalPercentage = PlayerPrefs.GetFloat("MobileButtonGroupVerticalPercentage");
		}

		if (PlayerPrefs.HasKey("MobileButtonsHorizontalPercentage"))
		{
			buttonsHorizontalPercentage = PlayerPrefs.GetFloat("MobileButtonsHorizontalPercentage");
		}

		// Min and max are set to the same value, so the interact panel is pinned to a single
		// anchor point, e.g. 0.666 of height and 0.85 of width. Each step reads back the anchor
		// just written, so the x assignment keeps the y written before it.
		Vector2 interactPanelAnchorMin = interactPanel.anchorMin;
		interactPanelAnchorMin.y = interactButtonVerticalPercentage;
		interactPanel.anchorMin = interactPanelAnchorMin;

		Vector2 interactPanelAnchorMax = interactPanel.anchorMax;
		interactPanelAnchorMax.y = interactButtonVerticalPercentage;
		interactPanel.anchorMax = interactPanelAnchorMax;

		Vector2 interactButtonAnchorMin = interactPanel.anchorMin;
		interactButtonAnchorMin.x = buttonsHorizontalPercentage;
		interactPanel.anchorMin = interactButtonAnchorMin;

		Vector2 interactButtonAnchorMax = interactPanel.anchorMax;
		interactButtonAnchorMax.x = buttonsHorizontalPercentage;
		interactPanel.anchorMax = interactButtonAnchorMax;

		// The button group gets the same single-point anchoring, at its own vertical fraction but
		// the shared horizontal one.
		Vector2 panelAnchorMin = panel.GetComponent<RectTransform>().anchorMin;
		panelAnchorMin.y = buttonGroupVerticalPercentage;
		panel.GetComponent<RectTransform>().anchorMin = panelAnchorMin;

		Vector2 panelAnchorMax = panel.GetComponent<RectTransform>().anchorMax;
		panelAnchorMax.y = buttonGroupVerticalPercentage;
		panel.GetComponent<RectTransform>().anchorMax = panelAnchorMax;

		Vector2 buttonAnchorMin = panel.GetComponent<RectTransform>().anchorMin;
		buttonAnchorMin.x = buttonsHorizontalPercentage;
		panel.GetComponent<RectTransform>().anchorMin = buttonAnchorMin;

		Vector2 buttonAnchorMax = panel.GetComponent<RectTransform>().anchorMax;
		buttonAnchorMax.x = buttonsHorizontalPercentage;
		panel.GetComponent<RectTransform>().anchorMax = buttonAnchorMax;

		hero.ui.weaponWheel.normalModeText.fontSize = 32;
		hero.ui.weaponWheel.editModeText.fontSize = 32;

		needToShowHowToSwitchItems = true;
		needToShowHowToOpenInventory = true;

		// Activates the interact button's parent and the button panel, which DisableGameObjects
		// may have left off.
		interactImage.transform.parent.gameObject.SetActive(true);
		panel.SetActive(true);
	}

	/// <summary>
	/// Static and independent of any instance: true when at least one touch is in the Began phase
	/// this frame, false with no touches.
	/// </summary>
	public static bool AnyTouchDown()
	{
		bool result = false;

		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					result = true;
					break;
				}
			}
		}

		return result;
	}

	public void Update()
	{
		// Captured before the reset so a release can be detected below as attackUp.
		bool attackWasDown = attack;

		jump = false;
		jumpDown = false;
		attack = false;
		attackDown = false;
		attackUp = false;
		shieldDown = false;
		shieldUp = false;
		interact = false;
		interactDown = false;
		nextItemDown = false;

		// triangle panel
		triangleUp = false;
		triangleUp_Down = false;
		triangleDown = false;
		triangleDown_Down = false;
		escape = false;
		escapeDown = false;
		confirm = false;
		confirmDown = false;
		showInventory = false;
		showInventoryDown = false;
		pause = false;
		pauseDown = false;
		wheel = false;
		wheelDown = false;

		highScoreLeftDown = false;
		highScoreRightDown = false;


		// Keeps this object's world position under the screen point at 85% width and 33% height;
		// needs Camera.main to exist.
		transform.position = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.85f, Screen.height * 0.33f));

		// The triangle panel appears only once massiveGui is open and settled. It hides when
		// massiveGui closes or starts sliding down, and stays as it was while sliding up.
		if (hero.ui.massiveGui.gameObject.activeSelf
			&& !trianglePanel.activeSelf
			&& !hero.ui.massiveGui.slidingDown
			&& !hero.ui.massiveGui.slidingUp)
		{
			trianglePanel.SetActive(true);
		}
		else if ((!hero.ui.massiveGui.gameObject.activeSelf || hero.ui.massiveGui.slidingDown) && trianglePanel.activeSelf)
		{
			trianglePanel.SetActive(false);
		}

		// Each finger is tested separately, so several buttons can be set in one frame, one per
		// finger.
		if (Input.touchCount > 0)
		{
			bool oneFingerUp = false;

			foreach (Touch touch in Input.touches)
			{
				Vector2 pos = touch.position;

				// Negative x is reflected: with width 1920, x = -100 becomes |100 - 1920| = 1820.
				if (pos.x < 0)
				{
					pos.x *= -1;
					pos.x = Mathf.Abs(pos.x - Screen.width);
				}

				// hack for high score GUI, ugly
				if (hero.ui.highScoresGUI.gameObject.activeSelf && touch.phase == TouchPhase.Began)
				{
					Rect screenRect = hero.ui.highScoresGUI.kittens.GetScreenRect();

					// Touches from 50 px below the rect's bottom edge upward split left or right
					// of its center; a touch exactly on the center sets neither flag.
					if (pos.y >= screenRect.yMin - 50)
					{
						if (pos.x < screenRect.center.x)
							highScoreLeftDown = true;
						else if (pos.x > screenRect.center.x)
							highScoreRightDown = true;
					}
					else if (hero.ui.highScoresGUI.mobileQuickRestart.activeSelf && pos.y <= Screen.height * 0.333f)
					{
						if (pos.x < Screen.width * 0.5f)
						{
							hero.ui.youHaveDied.mobileDoReturnHome = true;
						}
						else if (pos.x >= Screen.width * 0.5f)
						{
							hero.ui.youHaveDied.mobileDoQuickRestart = true;
						}
					}
				}

				// massive gui panel
				if (trianglePanel.activeSelf)
				{
					// 10% of height, so 108 px on a 1080-high screen.
					float bottomAreaTopPoint = GetBottomAreaTopPoint(oneFingerUp);

					if (pos.y <= bottomAreaTopPoint
						&& pos.x >= Screen.width * 0.167f
						&& pos.x <= Screen.width * 0.5f)
					{
						if (touch.phase == TouchPhase.Began)
						{
							escapeDown = true;
							escape = true;
						}
						else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
						{
							escapeDown = false;
							escape = true;
						}
					}
					// item select touch
					else
					{
						// find out which item we're touching
						MassiveGuiPanelItem itemTouched = null;

						// The first active item whose background rect contains the touch wins.
						foreach (MassiveGuiPanelItem item in hero.ui.massiveGui.currentCategory.items)
						{
							if (item.gameObject.activeSelf)
							{
								Rect screenRect = item.background.GetScreenRect();

								if (screenRect.Contains(pos))
								{
									itemTouched = item;
									break;
								}
							}
						}

						// A held touch on an item does nothing but still blocks the triangle and
						// confirm checks.
						if (itemTouched != null)
						{
							if (touch.phase == TouchPhase.Began)
							{
								hero.ui.massiveGui.currentCategory.SetSelectedItem(itemTouched);
								hero.ui.vm.PlaySoundEffect(hero.ui.massiveGui.leftPanel.itemUpDownSound);
							}
						}
						// triangles
						else if (pos.x <= Screen.width * 0.25f)
						{
							// up
							if (pos.y >= Screen.height * 0.55f)
							{
								if (touch.phase == TouchPhase.Began)
								{
									triangleUp_Down = true;
									triangleUp = true;
								}
								else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
								{
									triangleUp_Down = false;
									triangleUp = true;
								}
							}
							// down
							else if (pos.y <= Screen.height * 0.55f)
							{
								if (touch.phase == TouchPhase.Began)
								{
									triangleDown_Down = true;
									triangleDown = true;
								}
								else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
								{
									triangleDown_Down = false;
									triangleDown = true;
								}
							}
						}
						// confirm
						else if (pos.y <= bottomAreaTopPoint
						         && pos.x >= Screen.width * 0.5f
						         && pos.x <= Screen.width * 0.833f)
						{
							if (touch.phase == TouchPhase.Began)
							{
								confirmDown = true;
								confirm = true;
							}
							else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
							{
								confirmDown = false;
								confirm = true;
							}
						}
					}
				}
				// massive gui panel is deactivated
				else
				{

					// weapon wheel
					if (hero.ui.weaponWheel.IsActive())
					{
						float bottomAreaTopPoint = GetBottomAreaTopPoint(oneFingerUp);

						if (pos.x >= Screen.width * 0.5f
						    && pos.x <= Screen.width * 0.65f
						    && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								// Clears the axes so held input does not carry into the frame the
								// wheel closes.
								Input.ResetInputAxes();
								wheelDown = false;
								wheel = false;
								hero.ui.weaponWheel.mobileShowWheel = false;
							}
						}
						else if (pos.x >= Screen.width * 0.4f
						         && pos.x <= Screen.width * 0.5f
						         && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								pauseDown = true;
								pause = true;
								hero.ui.weaponWheel.mobileShowWheel = false;
							}
							else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
							{
								pauseDown = false;
								pause = true;
								hero.ui.weaponWheel.mobileShowWheel = false;
							}
						}
						else if (interactImage.gameObject.activeSelf
						         && pos.x >= Screen.width * 0.8f
						         && pos.y >= Screen.height * interactButtonVerticalPercentage)
						{
							if (touch.phase == TouchPhase.Began)
							{
								interactDown = true;
								interact = true;
							}
							else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
							{
								interactDown = false;
								interact = true;
							}
						}
						// wheel background
						else
						{
							// The wheel area is a square 0.8 of screen height on a side, centered
							// horizontally, spanning 10–90% of height.
							float wheelBgDimensions = Screen.height * 0.8f;

							if (pos.y >= Screen.height * 0.1f
							    && pos.y <= Screen.height * 0.9f
							    && pos.x >= Screen.width * 0.5f - wheelBgDimensions * 0.5f
							    && pos.x <= Screen.width * 0.5f + wheelBgDimensions * 0.5f)
							{
								if (touch.phase == TouchPhase.Began ||
								    touch.phase == TouchPhase.Moved)
								{
									Vector2 touchPosition = Vector2.zero;
									// Maps the whole screen, not just the square, onto -40..40. On
									// 1920x1080 a touch at (1440, 810) gives InverseLerp 0.75 on
									// both axes, so (20, 20).
									touchPosition.y = Mathf.Lerp(-40, 40, Mathf.InverseLerp(0, Screen.height * 1.0f, pos.y));
									touchPosition.x = Mathf.Lerp(-40, 40, Mathf.InverseLerp(0, Screen.width * 1.0f, pos.x));

									hero.ui.weaponWheel.mobileTouchPosition = touchPosition;
								}
							}
							else
							{
								// A new touch outside the wheel square closes the wheel.
								if (touch.phase == TouchPhase.Began)
								{
									wheelDown = false;
									wheel = false;
									hero.ui.weaponWheel.mobileShowWheel = false;
								}
							}
						}
					}
					// gameplay
					else
					{
						// Bottom-strip slots from left: next item 34–42%, pause 42–50%, inventory
						// 50–58%, wheel 58–66%. Then the top quarter of the left fifth gives next
						// item, and the right half holds the action buttons.
						float bottomAreaTopPoint = GetBottomAreaTopPoint(oneFingerUp);

						if (pos.x >= Screen.width * 0.34f
						         && pos.x <= Screen.width * 0.42f
						         && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								nextItemDown = true;
							}
						}
						// inventory
						else if (pos.x >= Screen.width * 0.5f
						         && pos.x <= Screen.width * 0.58f
						         && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								showInventoryDown = true;
								showInventory = true;
								// Records for the tutorial that the inventory was opened by touch.
								hero.ui.tutorial.inventoryHasBeenShown = true;
							}
							else if (touch.phase == TouchPhase.Stationary ||
							         touch.phase == TouchPhase.Moved)
							{
								showInventoryDown = false;
								showInventory = true;
							}
						}
						// pause
						else if (pos.x >= Screen.width * 0.42f
						    && pos.x <= Screen.width * 0.5f
						    && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								pauseDown = true;
								pause = true;
							}
							else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
							{
								pauseDown = false;
								pause = true;
							}
						}
						// wheel
						else if (pos.x >= Screen.width * 0.58f
						         && pos.x <= Screen.width * 0.66f
						         && pos.y <= bottomAreaTopPoint)
						{
							if (touch.phase == TouchPhase.Began)
							{
								wheelDown = true;
								wheel = true;
							}
						}
						// next item
						else if (pos.x <= Screen.width * 0.2f)
						{
							if (touch.phase == TouchPhase.Began
							    && pos.y >= Screen.height * 0.75f)
							{
								nextItemDown = true;
							}
						}
						// some thumb gripping the right side of the screen
						else if (pos.x > Screen.width * 0.5f)
						{
							// The attack/jump split is fixed at 85.5% width, while the shield line
							// follows buttonGroupVerticalPercentage.
							Vector3 buttonCenter = new Vector3(Screen.width * 0.855f, Screen.height * buttonGroupVerticalPercentage, 0);

							// ignore presses of the buttons as they're being overlayed
							if (mobileButtonPositionEditor.gameObject.activeSelf
							    && pos.y >= Screen.height + mobileButtonPositionEditor.applyRectTransform.anchoredPosition.y
							    && pos.x >= Screen.width * 0.333f
							    && pos.x <= Screen.width * 0.666f)
							{
								continue;
							}
							// interact
							else if (interactImage.gameObject.activeSelf && pos.y >= Screen.height * interactButtonVerticalPercentage)
							{
								if (touch.phase == TouchPhase.Began)
								{
									interactDown = true;
									interact = true;
								}
								else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
								{
									interactDown = false;
									interact = true;
								}
							}
							// shield
							else if (pos.y >= buttonCenter.y)
							{
								// Shield input is ignored entirely while the hero cannot act.
								if (hero.CanDoStuff())
								{
									if (touch.phase == TouchPhase.Began)
									{
										// A new tap toggles: with shield on it sets shieldUp and
										// turns shield off; with shield off it sets shieldDown and
										// shield on.
										if (shield)
										{
											shieldUp = true;
										}
										shieldDown = !shield;
										shield = shieldDown;
									}
									else if (shield && (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved))
									{
										shieldDown = false;
										shield = true;
									}
								}
							}
							// attack
							else if (pos.x <= buttonCenter.x)
							{
								if (touch.phase == TouchPhase.Began)
								{
									attackDown = true;
									attack = true;
								}
								else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
								{
									attackDown = false;
									attack = true;
								}
							}
							// jump
							else if (pos.x > buttonCenter.x)
							{
								if (touch.phase == TouchPhase.Began)
								{
									jumpDown = true;
									jump = true;
								}
								else if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
								{
									jumpDown = false;
									jump = true;
								}
							}
						}
					}
				}
			} // - end of finger loop
		}

		// A release frame: attack was held last frame and no finger holds it now.
		if (attackWasDown && !attack)
		{
			attackUp = true;
		}

		// Starting an attack drops the shield, so the two are not held together.
		if (attackDown && shield && hero.CanDoStuff())
		{
			shield = false;
			shieldDown = false;
		}

		// this updates the color of the shield/attack/jump buttons
		if (!mobileButtonPositionEditor.gameObject.activeSelf || mobileButtonPositionEditor.mode != MobileButtonPositionEditorMode.Paused)
		{
			Color topColor = top.color;
			topColor.a = shield ? 0.66f : 0.25f;
			top.color = topColor;

			Color bottomLeftColor = bottomLeft.color;
			bottomLeftColor.a = attack ? 0.75f : 0.25f;
			bottomLeft.color = bottomLeftColor;

			Color bottomRightColor = bottomRight.color;
			bottomRightColor.a = jump ? 0.75f : 0.25f;
			bottomRight.color = bottomRightColor;
		}

		if (trianglePanel.activeSelf)
		{
			// Held triangles grow slightly, 0.55 to 0.58, as press feedback.
			triangleUpImage.GetComponent<RectTransform>().localScale = triangleUp ? new Vector3(0.58f, 0.58f, 1) : new Vector3(0.55f, 0.55f, 1);
			triangleDownImage.GetComponent<RectTransform>().localScale = triangleDown ? new Vector3(0.58f, 0.58f, 1) : new Vector3(0.55f, 0.55f, 1);
		}

		// deactivate play area
		if (panel.activeSelf && (!hero.CanDoStuff() || hero.ui.weaponWheel.IsActive()))
		{
			panel.SetActive(false);
			if (changeItemIcon.gameObject.activeSelf)
			{
				changeItemIcon.gameObject.SetActive(false);
				inventoryIcon.gameObject.SetActive(false);
			}
			if (!hero.CanDoStuff() && iconsContainer.activeSelf)
				iconsContainer.SetActive(false);
		}
		// activate play area
		else if (!panel.activeSelf && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
		{
			panel.SetActive(true);

			if (!changeItemIcon.gameObject.activeSelf)
			{
				changeItemIcon.gameObject.SetActive(true);
				inventoryIcon.gameObject.SetActive(true);
			}

			if (!iconsContainer.activeSelf)
				iconsContainer.SetActive(true);
		}

		if (hero.ui.weaponWheel.IsActive())
		{
			if (!wheelIconGlow.gameObject.activeSelf)
			{
				wheelIconGlow.gameObject.SetActive(true);
			}
		}
		else if (wheelIconGlow.gameObject.activeSelf)
		{
			wheelIconGlow.gameObject.SetActive(false);
		}

		if (hero.ui.massiveGui.gameObject.activeSelf && iconsContainer.activeSelf)
		{
			iconsContainer.SetActive(false);
		}

		// The confirm/cancel buttons are managed only while massiveGui is open and settled, and
		// only once a category has a selected item.
		if (hero.ui.massiveGui.gameObject.activeSelf
		    && !hero.ui.massiveGui.slidingUp
		    && !hero.ui.massiveGui.slidingDown)
		{
			if (hero.ui.massiveGui.currentCategory != null && hero.ui.massiveGui.currentCategory.selectedItem != null)
			{
				// An empty action text hides confirm; otherwise the mobile text is preferred,
				// falling back to actionText when empty.
				if (hero.ui.massiveGui.currentCategory.selectedItem.actionText == "")
				{
					if (massiveGuiConfirmObject.activeSelf)
						massiveGuiConfirmObject.SetActive(false);
				}
				else
				{
					if (hero.ui.massiveGui.currentCategory.selectedItem.mobileActionText != "")
						massiveGuiConfirmText.text = hero.ui.massiveGui.currentCategory.selectedItem.mobileActionText;
					else
						massiveGuiConfirmText.text = hero.ui.massiveGui.currentCategory.selectedItem.actionText;

					if (!massiveGuiConfirmObject.activeSelf)
						massiveGuiConfirmObject.SetActive(true);
				}

				// The cancel label depends on the category. mainCat closes and resumes;
				// inventoryCat, and items with the TogglePunishment action, just close; any other
				// category goes back.
				if (hero.ui.massiveGui.currentCategory == hero.ui.massiveGui.mainCat)
				{
					massiveGuiCancelText.text = LanguageManager.GetString("Touchscreen_CloseAndResume");
				}
				else if (hero.ui.massiveGui.currentCategory == hero.ui.massiveGui.inventoryCat)
				{
					massiveGuiCancelText.text = LanguageManager.GetString("Touchscreen_Close");
				}
				else if (hero.ui.massiveGui.currentCategory.selectedItem != null && hero.ui.massiveGui.currentCategory.selectedItem.action == MassiveGuiPanelItemAction.TogglePunishment)
				{
					massiveGuiCancelText.text = LanguageManager.GetString("Touchscreen_Close");
				}
				else
				{
					massiveGuiCancelText.text = LanguageManager.GetString("Touchscreen_Back");
				}

				if (!massiveGuiButtonsContainer.activeSelf)
				{
					massiveGuiButtonsContainer.SetActive(true);
				}
			}
		}
		else
		{
			// Restores the wheel icon, which LateUpdate hides when the hero dies.
			if (!wheelIcon.gameObject.activeSelf)
				wheelIcon.gameObject.SetActive(true);

			if (massiveGuiButtonsContainer.activeSelf)
				massiveGuiButtonsContainer.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the top edge of the bottom button strip, 10% of screen height; every bottom-strip
	/// region in Update is tested against it.
	/// </summary>
	float GetBottomAreaTopPoint(bool platformIsIphoneX)
	{
		return Screen.height * 0.1f;
	}

	public void LateUpdate()
	{
		// The left button's label follows the equipped item: Consume for a Consumable, Attack
		// otherwise.
		if (hero.inventory.equippedItem is Consumable)
		{
			bottomLeftText.text = LanguageManager.GetString("Touchscreen_Consume");
		}
		else
		{
			bottomLeftText.text = LanguageManager.GetString("Touchscreen_Attack");
		}

		// The interact button mirrors the interaction text, unless the position editor is shown in
		// a mode other than Unpaused.
		if (!mobileButtonPositionEditor.gameObject.activeSelf || mobileButtonPositionEditor.mode == MobileButtonPositionEditorMode.Unpaused)
		{
			if (hero.ui.interactionText.gameObject.activeSelf && !interactImage.gameObject.activeSelf)
			{
				interactImage.gameObject.SetActive(true);
			}
			else if (!hero.ui.interactionText.gameObject.activeSelf && interactImage.gameObject.activeSelf)
			{
				interactImage.gameObject.SetActive(false);
			}
		}

		// Keeps the triangle panel 2 px left of the massiveGui background's left screen edge once
		// the panel has settled.
		if (trianglePanel.activeSelf && hero.ui.massiveGui.gameObject.activeSelf && !hero.ui.massiveGui.slidingUp && !hero.ui.massiveGui.slidingDown)
		{
			Rect screenRect = hero.ui.massiveGui.background.GetScreenRect();
			Vector2 anchoredPos = trianglePanel.GetComponent<RectTransform>().anchoredPosition;
			anchoredPos.x = screenRect.xMin - 2;
			trianglePanel.GetComponent<RectTransform>().anchoredPosition = anchoredPos;
		}

		// The equipment text hides during cutscene black bars and reappears afterwards, unless
		// pause text is hidden or massiveGui is open.
		if (hero.ui.cutsceneBlackBars.activeSelf && pauseText.gameObject.activeSelf)
		{
			hero.ui.heroEquipmentText.gameObject.SetActive(false);
		}
		else if (!hero.ui.cutsceneBlackBars.activeSelf && !pauseText.gameObject.activeSelf && !hero.ui.massiveGui.gameObject.activeSelf)
		{
			hero.ui.heroEquipmentText.gameObject.SetActive(true);
		}

		// On death the pause text and wheel icon are hidden; Update re-shows the wheel icon
		// whenever massiveGui is not settled open.
		if (!hero.isAlive && pauseText.gameObject.activeSelf)
		{
			pauseText.gameObject.SetActive(false);
			wheelIcon.gameObject.SetActive(false);
		}

		if (!hero.ui.cutsceneBlackBars.activeSelf && pauseText.gameObject.activeSelf && !hero.ui.heroEquipmentText.gameObject.activeSelf && !hero.ui.massiveGui.gameObject.activeSelf)
		{
			hero.ui.heroEquipmentText.gameObject.SetActive(true);
		}
		else if (!pauseText.gameObject.activeSelf && hero.ui.heroEquipmentText.gameObject.activeSelf && hero.mobileInputType == MobileInputType.Touch)
		{
			hero.ui.heroEquipmentText.gameObject.SetActive(false);
		}

		// Restores the icons container when play resumes with no overlay GUI open.
		if (!hero.ui.massiveGui.gameObject.activeSelf && hero.isAlive && !hero.ui.highScoresGUI.gameObject.activeSelf && hero.CanDoStuff() && !iconsContainer.activeSelf)
		{
			iconsContainer.SetActive(true);
		}
	}
}
