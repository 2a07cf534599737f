/*
 * Runs a step-by-step first-play tutorial. Unless the "FinishedTutorial" pref exists, Start
 * schedules BeginTutorial. BeginTutorial resets all progress and builds the instruction strings
 * for the hero's input type. Each frame, LateUpdate checks for the input that the current step
 * (position) asks for and calls Advance to show the next string. The last step schedules
 * BeginFadingOut; when the one-second fade ends, the pref is saved. Dying ends the tutorial, and a
 * change of mobile input type restarts it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Text;

public class Tutorial : MonoBehaviour
{
	[Header("Canvas")]
	public GameObject canvasContainer;
	public UnityEngine.UI.Text hiddenText;
	public UnityEngine.UI.Text visibleText;
	public CanvasGroup canvasGroup;
	public GUIText instructionText;
	public GUITexture instructionBackground;

	/// <summary>
	/// Hex value without the '#'; every rich-text colour tag built below adds the '#' itself.
	/// </summary>
	public static string blueColor = "00deff";

	/// <summary>
	/// Indexed by position, and the switch in LateUpdate assumes this order: 0 move, 1 jump, 2
	/// block, 3 attack, 4 switch, 5 inventory, 6 weapon wheel. Touch builds only five entries, so
	/// its entry 4 is the closing line; a co-op desktop run has seven, with inventory last.
	/// </summary>
	public List<string> instructions = new List<string>();

	public int position;
	public bool hasPressedA;
	public bool hasPressedD;
	public int spacebarPresses;
	public int leftClicks;
	/// <summary>
	/// On non-touch input, shield hold times add up in rightClickTotalTime until one second in
	/// total is reached.
	/// </summary>
	public float rightClickStartTime;
	public float rightClickEndTime;
	public float rightClickTotalTime;
	public int upDownPresses;
	public bool fadingOut;

	public SmoothStepHelperRealTime ssh;
	public MyUI ui;

	public int mobileShieldToggles;

	public bool inventoryHasBeenShown;
	/// <summary>
	/// Snapshot of the equipped item taken when the attack step ends; step 4 compares against it to
	/// spot equip changes made some other way.
	/// </summary>
	public InventoryItem heroLastEquippedItem;

	/// <summary>
	/// Captured in BeginTutorial; LateUpdate restarts the tutorial when the hero's current type no
	/// longer matches.
	/// </summary>
	public MobileInputType mobileInputType;
	/// <summary>
	/// Keeps the inventory-hiding logic in LateUpdate from revealing the canvas before
	/// BeginTutorial has run.
	/// </summary>
	public bool hasStarted;

	void Awake()
	{
		canvasContainer.SetActive( false );
	}

	/// <summary>
	/// Both Text components always get the same string.
	/// </summary>
	void SetText( string newText )
	{
		hiddenText.text = newText;
		visibleText.text = newText;
	}

	/// <summary>
	/// Changes the builder in place and returns the same instance, so reassigning sb is harmless.
	/// </summary>
	StringBuilder ReplaceColors( StringBuilder sb )
	{
		sb.Replace( "%COLOR_ON%", "<color=#" + blueColor + ">" );
		sb.Replace( "%COLOR_OFF%", "</color>" );
		return sb;
	}

	public void BeginTutorial()
	{
		// While this is true, the sentence on why blocking matters is put in front of the shield
		// instruction, in the same step.
		bool huddleTogether = true;

		StringBuilder sb;

		Hero hero = ui.hero;
		mobileInputType = hero.mobileInputType;

		// A restart from LateUpdate comes through here, so every counter must start again from
		// step 0.
		position = 0;
		hasPressedA = false;
		hasPressedD = false;
		spacebarPresses = 0;
		leftClicks = 0;
		rightClickStartTime = 0;
		rightClickEndTime = 0;
		rightClickTotalTime = 0;
		upDownPresses = 0;
		inventoryHasBeenShown = false;
		mobileShieldToggles = 0;
		fadingOut = false;
		ssh = null;

		// Without this, a restart would add a second set of instructions after the first.
		instructions.Clear();

		//Create this in case we're on a desktop, and we can turn off touch and give some normal instructions.
		string moveLeft = hero.input.moveLeft.GetDisplayName( hero );
		string moveRight = hero.input.moveRight.GetDisplayName( hero );
		string jump = hero.input.jump.GetDisplayName( hero );
		string shield = hero.input.block.GetDisplayName( hero );
		string attack = hero.input.attack.GetDisplayName( hero );
		string prev = hero.input.prevItem.GetDisplayName( hero );
		string next = hero.input.nextItem.GetDisplayName( hero );
		string inventory = hero.input.showInventory.GetDisplayName( hero );
		string weaponWheel = hero.input.showWeaponWheel.GetDisplayName( hero );

		// While this is false, the touch wording is used only when a mobile button area exists and
		// the input type is not Controller.
		bool showTouchTutorialAnyway = false;

		if( hero.mobileButtonArea != null && hero.mobileInputType != MobileInputType.Controller && !showTouchTutorialAnyway )
		{
			sb = new StringBuilder();
			sb.Append( LanguageManager.GetString( "Tutorial_WelcomeToTallowmere") );
			sb.Append( "  " );
			sb.Append( LanguageManager.GetString( "Tutorial_ToMoveRollYourLeftThumbSideToSide") );
			sb = ReplaceColors( sb );
			instructions.Add( sb.ToString() );

			sb = new StringBuilder();
			sb.Append( LanguageManager.GetString( "Tutorial_ToJumpTapJump") );
			sb.Append( "  " );
			sb.Append( LanguageManager.GetString( "Tutorial_YouCanJumpRepeatedlyInMidAir") );
			sb = ReplaceColors( sb );
			instructions.Add( sb.ToString() );
		}
		else
		{
			// A scene object with this tag switches the move text to thumbstick wording.
			if(GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null)
			{
				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_WelcomeToTallowmere") );
				sb.Append( "  " );
				sb.Append( LanguageManager.GetString( "Tutorial_ToMoveMoveTheLeftThumbstickLeftAndRight") );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );
			}
			else
			{
				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_WelcomeToTallowmere") );
				sb.Append( "  " );
				sb.Append( LanguageManager.GetString( "Tutorial_ToMovePressLeftAndRight") );
				// Key names are put in with colour tags before ReplaceColors runs, so the tags
				// around them are final.
				sb.Replace( "%LEFT%", "<color=#" + blueColor + ">" + moveLeft + "</color>" );
				sb.Replace( "%RIGHT%", "<color=#" + blueColor + ">" + moveRight + "</color>" );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );
			}

			sb = new StringBuilder();
			sb.Append( LanguageManager.GetString( "Tutorial_ToJumpPressJump") );
			// Replace runs before the second sentence is appended, so only the first sentence's
			// %JUMP% is filled.
			sb.Replace( "%JUMP%", "<color=#" + blueColor + ">" + jump + "</color>" );
			sb.Append( "  " );
			sb.Append( LanguageManager.GetString( "Tutorial_YouCanJumpRepeatedlyInMidAir") );
			instructions.Add( sb.ToString() );
		}

		if( hero.mobileButtonArea != null && hero.mobileInputType != MobileInputType.Controller && !showTouchTutorialAnyway )
		{
			// Screens 800 px tall or less get the shield instruction without the sentence on why
			// blocking matters.
			if(Screen.height <= 800)
			{
				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_ToToggleYourShieldTapTheShieldButtonArea") );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );
			}
			else
			{
				sb = new StringBuilder();
				if(huddleTogether)
				{
					sb.Append( LanguageManager.GetString( "Tutorial_BlockingEnemyAttacksIsImportant") );
					sb.Append( "  " );
				}
				sb.Append( LanguageManager.GetString( "Tutorial_ToToggleYourShieldTapTheShieldButtonArea") );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );
			}

			sb = new StringBuilder();
			sb.Append( LanguageManager.GetString( "Tutorial_LastlyToAttackOrUseAnItemTapAttack") );
			sb = ReplaceColors( sb );
			instructions.Add( sb.ToString() );
		}
		else
		{
			// Controller, tvOS and tagged devices, and any non-keyboard player, get wording with
			// no mouse alternatives.
			if(showTouchTutorialAnyway || ThisPlatform.IsTvOS || hero.GetPlayerInputType() != LocalCoopSetupInputType.Keyboard || GameObject.FindWithTag("IS_AMAZON_FIRE_TV") != null || hero.mobileInputType == MobileInputType.Controller)
			{
				sb = new StringBuilder();
				if(huddleTogether)
				{
					sb.Append( LanguageManager.GetString( "Tutorial_BlockingEnemyAttacksIsImportant") );
					sb.Append( "  " );
				}
				sb.Append( LanguageManager.GetString( "Tutorial_ToBlockHoldBlock") );
				sb.Replace( "%BLOCK%", "<color=#" + blueColor + ">" + shield + "</color>" );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );

				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_ToAttackOrUseAnItemPressAttack") );
				sb.Replace( "%ATTACK%", "<color=#" + blueColor + ">" + attack + "</color>" );
				instructions.Add( sb.ToString() );

				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_ToQuicklySwitchPressUpAndDown") );
				sb.Replace( "%UP%", "<color=#" + blueColor + ">" + prev + "</color>" );
				sb.Replace( "%DOWN%", "<color=#" + blueColor + ">" + next + "</color>" );
				instructions.Add( sb.ToString() );

				// A single hero gets separate inventory and weapon-wheel steps; in co-op, the
				// inventory step is last and has no weapon-wheel step.
				if(hero.ui.gameInfo.heroes.Count == 1)
				{
					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_ToViewYourEntireInventoryPressInventory") );
					sb.Replace( "%INVENTORY%", "<color=#" + blueColor + ">" + inventory + "</color>" );
					instructions.Add( sb.ToString() );

					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_LastlyToAccessYourWeaponWheelHoldButton") );
					sb.Replace( "%WEAPON_WHEEL%", "<color=#" + blueColor + ">" + weaponWheel + "</color>" );
					instructions.Add( sb.ToString() );
				}
				else
				{
					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_LastlyToViewYourEntireInventoryPressInventory") );
					sb.Replace( "%INVENTORY%", "<color=#" + blueColor + ">" + inventory + "</color>" );
					instructions.Add( sb.ToString() );
				}
			}
			else
			{
				sb = new StringBuilder();
				if(huddleTogether)
				{
					sb.Append( LanguageManager.GetString( "Tutorial_BlockingEnemyAttacksIsImportant") );
					sb.Append( "  " );
				}
				sb.Append( LanguageManager.GetString( "Tutorial_ToBlockHoldBlockOrHoldRightClick" ) );
				sb.Replace( "%BLOCK%", "<color=#" + blueColor + ">" + shield + "</color>" );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );

				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_ToAttackOrUseItemPressAttackOrLeftClick" ) );
				sb.Replace( "%ATTACK%", "<color=#" + blueColor + ">" + attack + "</color>" );
				sb = ReplaceColors( sb );
				instructions.Add( sb.ToString() );

				sb = new StringBuilder();
				sb.Append( LanguageManager.GetString( "Tutorial_ToSwitchPressUpDownOrScrollYourMousewheel") );
				sb.Replace( "%UP%", "<color=#" + blueColor + ">" + prev + "</color>" );
				sb.Replace( "%DOWN%", "<color=#" + blueColor + ">" + next + "</color>" );
				instructions.Add( sb.ToString() );

				if(hero.ui.gameInfo.heroes.Count == 1)
				{
					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_ToViewYourEntireInventoryPressInventory") );
					sb.Replace( "%INVENTORY%", "<color=#" + blueColor + ">" + inventory + "</color>" );
					instructions.Add( sb.ToString() );

					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_LastlyToAccessWeaponWheelHoldButtonOrMiddleMouse") );
					sb.Replace( "%WEAPON_WHEEL%", "<color=#" + blueColor + ">" + weaponWheel + "</color>" );
					sb = ReplaceColors( sb );
					instructions.Add( sb.ToString() );
				}
				else
				{
					sb = new StringBuilder();
					sb.Append( LanguageManager.GetString( "Tutorial_LastlyToViewYourEntireInventoryPressInventory") );
					sb.Replace( "%INVENTORY%", "<color=#" + blueColor + ">" + inventory + "</color>" );
					instructions.Add( sb.ToString() );
				}
			}
		}
		
		// The closing line is always added last; reaching it is what the fade-out waits for.
		sb = new StringBuilder();
		sb.Append( LanguageManager.GetString( "Tutorial_GreatYoureAllSet" ) );
		sb.Append( "  " );
		sb.Append( LanguageManager.GetString( "Tutorial_GoodLuck" ) );
		instructions.Add( sb.ToString() );

		// position is 0 here, so the first instruction is shown.
		UpdateText();
		canvasContainer.SetActive( true );
		// Turns LateUpdate back on after Start or EndTutorial disabled the component.
		enabled = true;

		// Restores full opacity, which an earlier fade may have taken to zero.
		ResetAlphas();

		hasStarted = true;
	}

	public void ResetAlphas()
	{
		canvasGroup.alpha = 1;
	}

	public void Start()
	{
		bool prefsWillBeReturned = false;

		if(PlayerPrefs.HasKey( "FinishedTutorial") || prefsWillBeReturned)
		{
			enabled = false;
		}
		else
		{
			// Called by name after 2.5 seconds, which gives the scene time to set up the hero
			// before its input bindings are read.
			Invoke("BeginTutorial", 2.5f);
		}
	}

	public void UpdateText()
	{
		// Guards against an empty list; the index itself is not range-checked.
		if(instructions.Count > 0)
		{
			SetText( instructions[ position ] );
		}
	}

	public void LateUpdate()
	{
		Hero hero = ui.hero;
		// The death screen being up ends the tutorial at once, without saving the finished flag.
		bool wasHit = ui.youHaveDied.gameObject.activeSelf;
		if(wasHit)
		{
			EndTutorial();
			return;
		}

		if(mobileInputType != hero.mobileInputType)
		{
			//This should simply reset the tutorial
			EndTutorial();
			// BeginTutorial reads the new input type, so the restart uses the matching
			// instructions.
			BeginTutorial();
			return;
		}

		// While the hero cannot act, no step progresses and the fade code below does not run
		// either.
		if(hero.CanDoStuff())
		{
			switch(position)
			{
			case 0:
				// Touch reads the movement area's state every frame; other input needs a fresh
				// press of each direction.
				if(hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch)
				{
					if(hero.mobileMovementArea.movingLeft)
					{
						hasPressedA = true;
					}
					if(hero.mobileMovementArea.movingRight)
					{
						hasPressedD = true;
					}
				}
				else
				{
					if(HeroInput.GetActionDown(MimAction.MoveLeft, hero))
					{
						hasPressedA = true;
					}
					if(HeroInput.GetActionDown(MimAction.MoveRight, hero))
					{
						hasPressedD = true;
					}
				}
				// Both directions are needed, in any order and over any number of frames.
				if(hasPressedA && hasPressedD)
				{
					Advance();
				}
				break;
			case 1:
				if(HeroInput.GetActionDown(MimAction.Jump,hero))
				{
					spacebarPresses += 1;
					if(spacebarPresses >= 5)
					{
						Advance();
					}
				}
				break;
			case 2:

				if(hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch)
				{
					// Touch shields are toggled, so two releases (on, then off) finish this step.
					if(HeroInput.GetActionUp(MimAction.ShieldBlock, hero))
					{
						mobileShieldToggles += 1;
						if(mobileShieldToggles >= 2)
						{
							Advance();
						}
					}
				}
				else
				{
					// extraTimePassed counts the hold still in progress. For example, hold 0.4 s
					// and release (total 0.4), then hold again: after 0.6 s, 0.4 + 0.6 reaches 1
					// and the step advances.
					float extraTimePassed = 0f;
					if(HeroInput.GetActionDown(MimAction.ShieldBlock, hero))
					{
						rightClickStartTime = Time.time;
					}
					if(HeroInput.GetAction(MimAction.ShieldBlock, hero))
					{
						extraTimePassed = Time.time - rightClickStartTime;
					}
					if(HeroInput.GetActionUp(MimAction.ShieldBlock, hero))
					{
						rightClickEndTime = Time.time;
						rightClickTotalTime += rightClickEndTime - rightClickStartTime;
					}
					if(rightClickTotalTime + extraTimePassed >= 1)
					{
						Advance();
					}
				}
				break;
			case 3:
				if(HeroInput.GetActionDown(MimAction.Attack, hero))
				{
					leftClicks += 1;
					if(leftClicks >= 4)
					{
						// On touch the list ends after attacking, so Advance shows the closing
						// line and the fade is scheduled.
						heroLastEquippedItem = hero.inventory.equippedItem;
						Advance();
						if(hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch)
						{
							Invoke("BeginFadingOut", 2.5f);
						}
					}
				}
				break;
			case 4:
				// On touch, steps 4 and later only show the closing line and wait for the fade
				// scheduled earlier.
				if(hero.mobileButtonArea == null || hero.mobileInputType != MobileInputType.Touch)
				{
					bool wasEquipChangedByTouch = false;
					// An equip change while a mobile button area exists counts as a switch; the
					// snapshot is renewed so each change counts once.
					if(heroLastEquippedItem != hero.inventory.equippedItem && hero.mobileButtonArea != null)
					{
						wasEquipChangedByTouch = true;
						heroLastEquippedItem = hero.inventory.equippedItem;
					}

					if(UserInput.CycleWeaponUp(hero) || UserInput.CycleWeaponDown(hero) || wasEquipChangedByTouch)
					{
						upDownPresses += 1;
						if(upDownPresses >= 4)
						{
							Advance();
						}
					}
				}
				break;
			case 5:
				if(hero.mobileButtonArea == null || hero.mobileInputType != MobileInputType.Touch)
				{
					// Finishes on the inventory action, the on-screen inventory button, or, once
					// inventoryHasBeenShown is set, the inventory panel sliding down.
					if(HeroInput.GetActionDown(MimAction.ShowInventory, hero) || (hero.mobileButtonArea != null && hero.mobileButtonArea.showInventoryDown) || (inventoryHasBeenShown && hero.ui.massiveGui.slidingDown))
					{
						Advance();
						// In co-op, inventory was the last instruction, so the fade starts from
						// here.
						if(hero.ui.gameInfo.heroes.Count > 1 || (hero.mobileButtonArea != null && hero.mobileInputType == MobileInputType.Touch))
						{
							Invoke("BeginFadingOut", 2.5f);
						}
					}
				}
				break;
			case 6:
				if(hero.mobileButtonArea == null || hero.mobileInputType != MobileInputType.Touch)
				{
					// The position check keeps Advance from stepping past the last entry; with one
					// hero there are 8 entries, so at step 6 it passes (6 < 7).
					if(hero.ui.weaponWheel.hiding && position < instructions.Count - 1)
					{
						Advance();
						Invoke("BeginFadingOut", 2.5f);
					}
				}
				break;
			}

			if(fadingOut)
			{
				// SmoothStep eases the alpha from 1 to 0 as the helper's percentage goes from 0 to
				// 1.
				canvasGroup.alpha = Mathf.SmoothStep( 1, 0, ssh.GetPercentage() );
				if(Time.time >= ssh.endTime)
				{
					// The flag is saved only after a full fade, so quitting or dying earlier
					// replays the tutorial next time.
					PlayerPrefs.SetInt("FinishedTutorial", 1);
					PlayerPrefsManager.SavePlayerPrefs();
					EndTutorial();
				}
			}
		}

		//Hide the entire tutorial if you open the inventory screen or pause menu
		if(!fadingOut)
		{
			// Skipped while fading, so opening the inventory does not stop the fade from showing.
			bool areWeViewingTheInventory = hero.ui.massiveGui.gameObject.activeSelf;
			if(areWeViewingTheInventory)
			{
				if(canvasContainer.activeSelf)
				{
					canvasContainer.SetActive(false);
				}
			}
			else
			{
				// hasStarted stays true after EndTutorial, but the disabled component no longer
				// runs LateUpdate to reach this.
				if(!canvasContainer.activeSelf && hasStarted)
				{
					canvasContainer.SetActive(true);
				}
			}
		}
	}

	public void EndTutorial()
	{
		canvasContainer.SetActive( false );
		// Disabling the component stops LateUpdate; the counters keep their values until
		// BeginTutorial resets them.
		enabled = false;
	}

	public void BeginFadingOut()
	{
		fadingOut = true;
		// A fresh helper for each fade; LateUpdate reads its percentage and endTime.
		ssh = SmoothStepHelperRealTime.CreateWithDuration( 1f );
	}

	public void Advance()
	{
		position += 1;
		// The new index is not checked here; each step's own conditions keep position inside the
		// list.
		UpdateText();
	}
}
