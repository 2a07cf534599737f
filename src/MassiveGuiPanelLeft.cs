/*
 * Lays out, labels and builds the rows of a left-hand menu panel. CreateItem clones the row prefab
 * under a category, takes a star count and an optional icon from the linked game object, and
 * selects the first row added. UpdateItemPositions walks the current category's rows in list
 * order. It sizes each row, stacks it from the top of the panel background and starts a new page
 * when a page fills. For rows on the selected row's page only, it then rebuilds the label from
 * saved settings, hero input state or an equipment comparison, trims it to fit, mirrors it into a
 * shadow text, shows those rows, hides the rest and draws one dot per page.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using InControl;


[System.Serializable]
public class MassiveGuiPanelLeft : MassiveGuiPanel {

	//////////////////////
	// VARIABLES

	public MassiveGuiPanelItemSelector selector;
	/// <summary>
	/// Cloned by CreateItem; its root needs a MassiveGuiPanelItem component, since that is what
	/// GetComponent reads right after instantiation.
	/// </summary>
	public GameObject itemPrefab; // for a category item

	public AudioSource itemSelectSound;
	public AudioSource itemUpDownSound;
	public AudioSource backSound;

	/// <summary>
	/// Placed by UpdateItemPositions 17 pixels above the panel background's bottom edge and centred
	/// on it. Its text becomes one dot per page, or empty when there is a single page or no
	/// selection.
	/// </summary>
	public GUIText pageIndicator;
	
	
	//////////////////////
	// UPDATING

	public void UpdateItemPositions(){
		// Vector2 is a struct, so each offset is copied into tempVec, edited and assigned back;
		// assigning pixelOffset.x directly on the property would not compile.
		Vector2 tempVec;

		tempVec = pageIndicator.pixelOffset;
		tempVec.y = this.background.pixelInset.y + 17;
		tempVec.x = this.background.GetScreenRect().center.x;
		pageIndicator.pixelOffset = tempVec;
		
		// -1 marks "not computed yet". The value is worked out once from the first row's height
		// and reused for every later row, so all rows are treated as sharing that height.
		int itemsThatCanFitOnOnePage = -1;
		// Despite its name, this 5-pixel value pads the row on the left and right and also adds a
		// gap below each row. With the 2-pixel side padding, a row is inset 7 pixels from the
		// panel's left edge and is 14 pixels narrower than the panel.
		int verticalHeightPadding = 5;
		int horizontalPaddingOnEachSide = 2;
		var i = 0;
		int page = 0;
		// Counts the rows stacked so far on the current page; it resets to 0 when a page fills, so
		// each page starts again at the top.
		int currentHeight = 0;

		int selectedItemPage = 0;
		
		// Every row gets a page number and a position here, whether or not it ends up shown.
		foreach (var item in this.massiveGui.currentCategory.items){
			
			// background
			item.page = page;

			// texts
			item.text.text = item.textOrig;
			item.textShadow.text = item.textOrig;


			// The inset is set in three passes: width first, then x, then y with width and height
			// rounded to whole pixels. Each pass reads the values written by the one before.
			item.background.pixelInset = new Rect(
				item.background.pixelInset.x,
				item.background.pixelInset.y,
				(this.background.pixelInset.width - verticalHeightPadding*2 - horizontalPaddingOnEachSide*2),
				item.background.pixelInset.height
			);
	
			item.background.pixelInset = new Rect(
				this.background.pixelInset.x + verticalHeightPadding + horizontalPaddingOnEachSide,
				item.background.pixelInset.y,
				item.background.pixelInset.width,
				item.background.pixelInset.height
			);

			// Row pitch: the row height cast to int (truncated, so 40.6 becomes 40) plus the
			// 5-pixel gap, so a 40-pixel row gives a pitch of 45.
			int roundedHeight = (int) item.background.pixelInset.height + verticalHeightPadding;

			// Rows stack downward from the top of the background: the row at currentHeight n sits
			// at top − (n+1)·pitch − 2. For a background at y=100 with height 400 and a pitch of
			// 45, row 0 lands at 453 and row 1 at 408.
			item.background.pixelInset = new Rect(
				item.background.pixelInset.x,
				this.background.pixelInset.y + this.background.pixelInset.height - (currentHeight+1)*roundedHeight - horizontalPaddingOnEachSide,
				(float) Mathf.RoundToInt(item.background.pixelInset.width),
				(float) Mathf.RoundToInt(item.background.pixelInset.height)
			);
		
			if (itemsThatCanFitOnOnePage == -1){
				// Reserves 55.25 + 15 pixels of the background height, divides the rest by the row
				// height plus 2 and subtracts one. For a height of 400 and rows 40 high: (400 −
				// 70.25) / 42 − 1 = 6.85, floored to 6. The page break below fires once
				// currentHeight exceeds this, so such a page holds 7 rows.
				itemsThatCanFitOnOnePage = Mathf.FloorToInt(((this.background.pixelInset.height - 55.25f - 15)/(item.background.pixelInset.height+horizontalPaddingOnEachSide) - 1));
			}

		
			currentHeight ++;

			// controlling the position of the text and icon
			tempVec = item.text.pixelOffset;
			// Text sits 16 pixels right of and 21 above the row's bottom-left corner. The shadow
			// sits 1 further right and 2 lower so it shows beneath the text.
			tempVec.x = item.background.pixelInset.x + 16;
			tempVec.y = item.background.pixelInset.y + 21;
			item.text.pixelOffset = tempVec;

			tempVec = item.textShadow.pixelOffset;
			tempVec.x = item.text.pixelOffset.x + 1;
			tempVec.y = item.text.pixelOffset.y - 2;
			item.textShadow.pixelOffset = tempVec;

			// if it has an icon
			if (item.icon.gameObject.activeSelf){
				
				// text position
				tempVec = item.text.pixelOffset;
				tempVec.x += 20;
				item.text.pixelOffset = tempVec;

				tempVec = item.textShadow.pixelOffset;
				tempVec.x += 20;
				item.textShadow.pixelOffset = tempVec;

				var adjustYTextPositionBy = 3;

				tempVec = item.text.pixelOffset;
				tempVec.y += adjustYTextPositionBy;
				item.text.pixelOffset = tempVec;

				tempVec = item.textShadow.pixelOffset;
				tempVec.y += adjustYTextPositionBy;
				item.textShadow.pixelOffset = tempVec;


				// icon position
				item.icon.pixelInset = new Rect(
					item.background.pixelInset.x + 3,
					item.background.pixelInset.y + 6,
					item.icon.pixelInset.width,
					item.icon.pixelInset.height
				);

				// The shadow is placed 10 pixels left of and below the icon, which itself sits 3
				// right and 6 up from the row's corner.
				item.iconShadow.pixelInset = new Rect(
					item.icon.pixelInset.x - 10,
					item.icon.pixelInset.y - 10,
					item.iconShadow.pixelInset.width,
					item.iconShadow.pixelInset.height
				);

			}




			// The text's lineSpacing value selects an extra vertical nudge. 0.8 or 0.95 lifts the
			// text 11 pixels except on ReturnToParentMenu rows. 1.05 lifts it 12 pixels for rows
			// linked to a game object, or 1 pixel otherwise. The comparison is exact, so any other
			// value gets no nudge.
			if (item.text.lineSpacing == 0.8f){
				
				if (item.action != MassiveGuiPanelItemAction.ReturnToParentMenu){ // the Back button is not moved
					tempVec = item.text.pixelOffset;
					tempVec.y += 11;
					item.text.pixelOffset = tempVec;
					
					tempVec = item.textShadow.pixelOffset;
					tempVec.y += 11;
					item.textShadow.pixelOffset = tempVec;
				}

			}
			else if (item.text.lineSpacing == 0.95f){
				
				if (item.action != MassiveGuiPanelItemAction.ReturnToParentMenu){ // the Back button is not moved
					tempVec = item.text.pixelOffset;
					tempVec.y += 11;
					item.text.pixelOffset = tempVec;
					
					tempVec = item.textShadow.pixelOffset;
					tempVec.y += 11;
					item.textShadow.pixelOffset = tempVec;
				}

			}
			else if (item.text.lineSpacing == 1.05f){

				// items with a corresponding object
				if (item.correspondingGameObject != null){
	
					tempVec = item.text.pixelOffset;
					tempVec.y += 12;
					item.text.pixelOffset = tempVec;
	
					tempVec = item.textShadow.pixelOffset;
					tempVec.y += 12;
					item.textShadow.pixelOffset = tempVec;

				}
				else {
					
					tempVec = item.text.pixelOffset;
					tempVec.y += 1;
					item.text.pixelOffset = tempVec;
	
					tempVec = item.textShadow.pixelOffset;
					tempVec.y += 1;
					item.textShadow.pixelOffset = tempVec;

				}

			}


			i ++;

			// When the row just placed takes currentHeight past the per-page limit, later rows go
			// to the next page. With a limit of 6, rows 0–6 are on page 0 and row 7 starts page 1.
			if (currentHeight > itemsThatCanFitOnOnePage){
				page ++;
				currentHeight = 0;
			}
			
		}


		// at this point, we have all the items/pages
		if (massiveGui.currentCategory.selectedItem != null){
			// Only rows sharing the selected row's page get their labels rebuilt and are made
			// active; every other row is deactivated at the end of this loop.
			selectedItemPage = massiveGui.currentCategory.selectedItem.page;
			foreach (var item in this.massiveGui.currentCategory.items){
				if (item.page == selectedItemPage){
					
					if (item.action == MassiveGuiPanelItemAction.SelectAttributeForItemComparison){
						// The saved comparison attribute is matched against this row's attribute
						// type. The matching row gets a green bullet in the text and a plain
						// bullet in the shadow.
						int chosenAttributeType = PlayerPrefs.GetInt("ChosenItemComparisonAttributeType");
						string textToDisplay = "";
						string shadowText = "";

						if (chosenAttributeType == (int) item.autoEquip_EquipmentAttributeType){
							textToDisplay = "<color=#05cb00>•</color> " + item.defaultTextString;
							shadowText = "• " + item.defaultTextString;
						}
						else {
							textToDisplay = item.defaultTextString;
							shadowText = textToDisplay;
						}

						if (item.text.text != textToDisplay){
							item.text.text = textToDisplay;
							item.textShadow.text = shadowText;
						}

					}
					
					
					
					
					if (item.action == MassiveGuiPanelItemAction.ToggleAutoEquipOnOrOff){

						// Builds "label On/Off". The state is green when AutoEquipBetterLoot is 1
						// and red for any other value, including an unset key, which
						// PlayerPrefs.GetInt reads as 0.
						StringBuilder t = new StringBuilder();
						t.Append(LanguageManager.GetString("PanelLeft_AutoEquipBetterLoot"));
						t.Append(" ");
						if (PlayerPrefs.GetInt("AutoEquipBetterLoot") == 1){
							t.Append("<color=#05cb00>");
							t.Append(LanguageManager.GetString("PanelRight_On"));
							t.Append("</color>");
						}
						else {
							t.Append("<color=#cb0000>");
							t.Append(LanguageManager.GetString("PanelRight_Off"));
							t.Append("</color>");
						}
						
						item.text.text = t.ToString();
						item.textShadow.text = t.ToString();
						
					} 

					
					// for the truncation and ... checker
					while (item.text.GetScreenRect().xMax > item.background.GetScreenRect().xMax - 7 && item.text.text.Length >= 5){
					{
						// already ends with an ellipsis...
						if (item.text.text.Substring(item.text.text.Length - 3) == "..."){
							item.text.text = item.text.text.Substring(0, item.text.text.Length - 4) + "...";
						}
						else {
							item.text.text = item.text.text.Substring(0, item.text.text.Length - 1) + "...";
						}
					}
					}

					// The shadow takes the trimmed text before the per-action branches below may
					// rewrite the label.
					item.textShadow.text = item.text.text;


					// apply any bold stuff or colour stuff
					if (item.action == MassiveGuiPanelItemAction.ToggleAutoEquipOnOrOff){
					
						item.text.text = item.text.text.Replace("Auto-equip better loot: On", "Auto-equip better loot: <color=#05cb00>On</color>");
						item.text.text = item.text.text.Replace("Auto-equip better loot: Off", "Auto-equip better loot: <color=#cb0000>Off</color>");
						
					}
					else if (item.action == MassiveGuiPanelItemAction.SetAntiAliasing){
						StringBuilder s;

						// The row whose antiAliasingAmount equals the saved AntiAliasingAmount
						// gets a green bullet. %AMOUNT% in the localized template becomes the
						// amount plus "x", such as "4x".
						if (PlayerPrefs.GetInt("AntiAliasingAmount") == item.antiAliasingAmount){
							s = new StringBuilder();
							s.Append("<color=#05cb00>•</color> ");
							s.Append(LanguageManager.GetString("MassiveGui_AmountAntiAliasing"));
							s.Replace("%AMOUNT%", item.antiAliasingAmount.ToString() + "x");
							item.text.text = s.ToString();

						}
						else {
							s = new StringBuilder();
							s.Append(LanguageManager.GetString("MassiveGui_AmountAntiAliasing"));
							s.Replace("%AMOUNT%", item.antiAliasingAmount.ToString() + "x");
							item.text.text = s.ToString();
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.UseKeyboard){
						// The keyboard, Xbox and PlayStation rows each mark themselves with a
						// bullet when the hero's current input type matches. Since each compares
						// against a different input type, at most one of the three is marked.
						if (massiveGui.hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard){
							item.text.text = "<color=#05cb00>•</color> " + LanguageManager.GetString("MassiveGui_KeyboardAndMouse_Title");
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_KeyboardAndMouse_Title");
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.UseXboxGamepad){
						if (massiveGui.hero.GetPlayerInputType() == LocalCoopSetupInputType.Xbox){
							item.text.text = "<color=#05cb00>•</color> " + LanguageManager.GetString("MassiveGui_XboxGamepad_Caps");
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_XboxGamepad_Caps");
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.UsePlayStationGamepad){
						if (massiveGui.hero.GetPlayerInputType() == LocalCoopSetupInputType.PlayStation){
							item.text.text = "<color=#05cb00>•</color> " + LanguageManager.GetString("MassiveGui_PlayStationGamepad_Caps");
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_PlayStationGamepad_Caps");
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.AllowVibration){
						// The vibration setting is stored per hero and keyed by the hero's
						// position in the game's hero list, so the first hero reads
						// "Hero0_AllowVibration".
						int heroInUsePos = massiveGui.hero.ui.gameInfo.heroes.IndexOf(massiveGui.hero);
						string t;
						
						t = LanguageManager.GetString("MassiveGui_AllowControllerVibration_Caps");

						if (PlayerPrefs.GetInt("Hero" + heroInUsePos + "_AllowVibration") == 1){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + t;
						}
						else {
							item.text.text = t;
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.InvertDPadXAxis){
						string t;
						
						// The four invert rows read live flags from the hero's input object rather
						// than saved prefs, and show a check mark when the flag is set.
						if (massiveGui.hero.input.invertDPadXAxis){
							t = LanguageManager.GetString("MassiveGui_InvertDPadXAxis");
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + t;
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_InvertDPadXAxis");
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.InvertDPadYAxis){
						string t;
						
						if (massiveGui.hero.input.invertDPadYAxis){
							t = LanguageManager.GetString("MassiveGui_InvertDPadYAxis");
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + t;
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_InvertDPadYAxis");
						}
						
						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.InvertThumbstickXAxis){
						string t;

						if (massiveGui.hero.input.invertThumbstickXAxis){
							t = LanguageManager.GetString("MassiveGui_InvertThumbstickXAxis");
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + t;
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_InvertThumbstickXAxis");
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.InvertThumbstickYAxis){
						string t;
						
						if (massiveGui.hero.input.invertThumbstickYAxis){
							t = LanguageManager.GetString("MassiveGui_InvertThumbstickYAxis");
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + t;
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_InvertThumbstickYAxis");
						}
						
						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.ToggleXInput){
						if (PlayerPrefs.GetInt("EnableXInput") == 1){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + LanguageManager.GetString("MassiveGui_EnableXInput");
						}
						else {
							item.text.text = LanguageManager.GetString("MassiveGui_EnableXInput");
						}
					}
					else if (item.localAchievementIndex >= 0){
						// CreateItem sets localAchievementIndex to -1, so only rows given an index
						// later reach this branch. The label is the first localized string for the
						// achievement's English title, with a check mark once timeAchieved is at
						// least 1.
						LocalAchievement la = LocalAchievementManager.Get().achievements[item.localAchievementIndex];
						string[] sA = LanguageManager.GetLocalisedAchievementStringsFromEnglishTitle(la.title);

						if (la.timeAchieved >= 1){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + sA[0];
						}
						else {
							item.text.text = sA[0];
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.challenge.type != ChallengeType.None){
						
						// Challenge rows show the title with the highest room reached in brackets,
						// such as "Title [12]", plus a check mark when timeAchieved is above 1.
						if (item.challenge.timeAchieved > 1){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + item.challenge.title + " [" + item.challenge.highestRoomReached + "]";
						}
						else {
							item.text.text = item.challenge.title + " [" + item.challenge.highestRoomReached + "]";
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.useMobileScreenSize){
						// Mobile size rows compare their rounded size to the current screen size
						// and read like "1280 × 720".
						if (Mathf.RoundToInt(item.mobileScreenSize.x) == Screen.width && Mathf.RoundToInt(item.mobileScreenSize.y) == Screen.height){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + Mathf.RoundToInt(item.mobileScreenSize.x) + " × " + Mathf.RoundToInt(item.mobileScreenSize.y);
						}
						else {
							item.text.text = Mathf.RoundToInt(item.mobileScreenSize.x) + " × " +  Mathf.RoundToInt(item.mobileScreenSize.y);
						}

						item.textShadow.text = item.text.text;
					}
					else if (item.action == MassiveGuiPanelItemAction.ToggleFpsCounter){
						if (FpsManager.CounterIsEnabled){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + LanguageManager.GetString("PanelLeft_ShowFramerate");
						}
						else {
							item.text.text = LanguageManager.GetString("PanelLeft_ShowFramerate");
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.SetTargetFps_NegativeOne){
						// Each frame-rate row compares Application.targetFrameRate with its own
						// value (-1, 30 or 60), so at most one is checked. Any other target leaves
						// all three unchecked.
						if (Application.targetFrameRate == -1){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + LanguageManager.GetString("PanelLeft_TargetFramerateMaximum");
						}
						else {
							item.text.text = LanguageManager.GetString("PanelLeft_TargetFramerateMaximum");
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.SetTargetFps_Thirty){
						if (Application.targetFrameRate == 30){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + LanguageManager.GetString("PanelLeft_TargetFramerate30FPS");
						}
						else {
							item.text.text = LanguageManager.GetString("PanelLeft_TargetFramerate30FPS");
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.SetTargetFps_Sixty){
						if (Application.targetFrameRate == 60){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + LanguageManager.GetString("PanelLeft_TargetFramerate60FPS");
						}
						else {
							item.text.text = LanguageManager.GetString("PanelLeft_TargetFramerate60FPS");
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.SetResolution){
						// Checked only when both screen dimensions equal this row's resolution.
						if (Screen.height == item.resolution.height && Screen.width == item.resolution.width){
							item.text.text = "<color=#05cb00>" + Symbols.Checkmark + "</color> " + item.resolutionString;
						}
						else {
							item.text.text = item.resolutionString;
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.ToggleScorchMarks){
						StringBuilder tmp;

						// Scorch marks read as Off only when the key exists and holds 0; a missing
						// key shows On.
						if (PlayerPrefs.HasKey("AllowScorchMarks") && PlayerPrefs.GetInt("AllowScorchMarks") == 0){
							tmp = new StringBuilder();
							tmp.Append(LanguageManager.GetString("PanelLeft_ScorchMarks_Colon"));
							tmp.Append(" ");
							tmp.Append("<color=#cb0000>");
							tmp.Append(LanguageManager.GetString("PanelRight_Off"));
							tmp.Append("</color>");
							item.text.text = tmp.ToString();
						}
						else {
							tmp = new StringBuilder();
							tmp.Append(LanguageManager.GetString("PanelLeft_ScorchMarks_Colon"));
							tmp.Append(" ");
							tmp.Append("<color=#05cb00>");
							tmp.Append(LanguageManager.GetString("PanelRight_On"));
							tmp.Append("</color>");
							item.text.text = tmp.ToString();
						}

						item.textShadow.text = item.text.text;
					} 
					else if (item.action == MassiveGuiPanelItemAction.ToggleAllowBlood){
						StringBuilder t;

						if (SettingsManager.Global.savedSettings.allowBlood){
							t = new StringBuilder();
							t.Append(LanguageManager.GetString("PanelLeft_Blood_Colon"));
							t.Append(" ");
							t.Append("<color=#05cb00>");
							t.Append(LanguageManager.GetString("PanelLeft_Enabled"));
							t.Append("</color>");
							item.text.text = t.ToString();
						}
						else {
							t = new StringBuilder();
							t.Append(LanguageManager.GetString("PanelLeft_Blood_Colon"));
							t.Append(" ");
							t.Append("<color=#cb0000>");
							t.Append(LanguageManager.GetString("PanelLeft_Disabled"));
							t.Append("</color>");
							item.text.text = t.ToString();
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.ChangeMobileMovementType){
						StringBuilder t;

						// Only the Slider and Static movement types produce a label; any other
						// value keeps the text left by the earlier steps.
						if (SettingsManager.Global.savedSettings.mobileMovementTouchType == MobileMovementTouchType.Slider){
							t = new StringBuilder();
							t.Append(LanguageManager.GetString("PanelLeft_MovementType_Caps_Colon"));
							t.Append(" ");
							t.Append("<color=#05cb00>");
							t.Append(LanguageManager.GetString("PanelLeft_Slider"));

							t.Append("</color>");
							item.text.text = t.ToString();
						}
						else if (SettingsManager.Global.savedSettings.mobileMovementTouchType == MobileMovementTouchType.Static){
							t = new StringBuilder();
							t.Append(LanguageManager.GetString("PanelLeft_MovementType_Caps_Colon"));
							t.Append(" ");
							t.Append("<color=#05cb00>");
							t.Append(LanguageManager.GetString("PanelLeft_Static"));

							t.Append("</color>");
							item.text.text = t.ToString();
						}
					}
					else if (item.action == MassiveGuiPanelItemAction.SetLanguage){
						StringBuilder t;

						t = new StringBuilder();
						// The current language shows a check mark and its native name; other
						// languages show the string from GetFancyDualString.
						if (LanguageManager.Global.currentLanguage == item.languageToUse){
							t.Append("<color=#05cb00>" + Symbols.Checkmark + "</color> ");
						}

						LanguageInfoClass lic = LanguageManager.Global.dictionary_languageEnums_languageInfoClasses[item.languageToUse];
						if (item.languageToUse == LanguageManager.Global.currentLanguage){
							t.Append(lic.nativeString);
						}
						else {
							t.Append(lic.GetFancyDualString());
						}

						item.text.text = t.ToString();
					}
					else if (item.action == MassiveGuiPanelItemAction.ToggleLockCursorToWindow){
						StringBuilder t = new StringBuilder();
						if (SettingsManager.Global.savedSettings.lockCursorToWindow){
							t.Append("<color=#05cb00>" + Symbols.Checkmark + "</color> ");
						}
						t.Append(LanguageManager.GetString("LockCursorToWindow"));
						item.text.text = t.ToString();
					}



					// A second trimming pass, the same as the first, for labels that the branches
					// above rebuilt.
					while (item.text.GetScreenRect().xMax > item.background.GetScreenRect().xMax - 7 && item.text.text.Length >= 5){

						// already ends with an ellipsis...
						if (item.text.text.Substring(item.text.text.Length - 3) == "..."){
							item.text.text = item.text.text.Substring(0, item.text.text.Length - 4) + "...";
						}
						else {
							item.text.text = item.text.text.Substring(0, item.text.text.Length - 1) + "...";
						}


					}

					// Copying after the branches makes the shadow match the final label in every
					// branch, including those that set only the text. The green, red and pink
					// colour tags are then turned black so the shadow stays dark under coloured
					// words.
					item.textShadow.text = item.text.text;

					item.textShadow.text = item.textShadow.text.Replace("<color=#05cb00>", "<color=#000000>");
					item.textShadow.text = item.textShadow.text.Replace("<color=#cb0000>", "<color=#000000>");
					item.textShadow.text = item.textShadow.text.Replace("<color=#ff00cc>", "<color=#000000>");
					
					
					// apply the text colour
					if (item.textColor != null){
						// Wraps the whole label, including any tags already inside it, in the
						// row's own colour. The shadow is not given this colour.
						item.text.text = "<color=" + item.textColor + ">" + item.text.text + "</color>";
					}

					// for challenges, colour the bracketed part
					if (item.challenge.type != ChallengeType.None){
						// If the label contains a '[', a white colour tag is opened before each
						// '[' and one closing tag is appended. For "Title [12]", only "[12]" turns
						// white.
						if (item.text.text.Split(new char[]{'['}).Length - 1 >= 1){
							item.text.text = item.text.text.Replace("[", "<color=#ffffff>[");
							item.text.text += "</color>";
						}
					}



					
					
					// Subtext goes on a second line at size 12, yellow in the text and uncoloured
					// in the shadow. It is added after trimming, so it is never shortened.
					if (item.subtextString != null){
						item.text.text += "\n<size=12><color=#fcff00>" + item.subtextString + "</color></size>";
						item.textShadow.text += "\n<size=12>" + item.subtextString + "</size>";
					}
					
					// Strips the colour from any up or down arrow already present in the shadow
					// text, so it renders plain under the coloured arrow.
					item.textShadow.text = item.textShadow.text.Replace("<color=#00af08>▲</color>", "▲");
					item.textShadow.text = item.textShadow.text.Replace("<color=#b60000>▼</color>", "▼");
					
					
					
					
					
					// The equipment comparison leaves betterOrWorseValue at 1 (up arrow), -1 (down
					// arrow), 2 (dash), or another value such as 0 or -10 that draws nothing. Rows
					// with an InventoryItem component take only the weapon path. The shield, hat
					// and outfit paths run only when there is no InventoryItem.
					if (item.correspondingGameObject != null){
						
						bool isEquipped = false;
						
						InventoryItem inventoryItem = item.correspondingGameObject.GetComponent<InventoryItem>();
						Weapon2 w2 = item.correspondingGameObject.GetComponent<Weapon2>();
						Shield s = item.correspondingGameObject.GetComponent<Shield>();
						Hat h = item.correspondingGameObject.GetComponent<Hat>();
						Outfit o = item.correspondingGameObject.GetComponent<Outfit>();

						EquipmentAttributes ea = item.correspondingGameObject.GetComponent<EquipmentAttributes>();

						item.betterOrWorseValue = 0; // 0 for equal, 1 for better, -1 for worse, 2 for different
						// Counts how many held items with this weapon's tag tie for the highest
						// comparison value. A count above 1 turns an equal result into "different"
						// further down.
						int debugCurrentlyHeldItemNumbersUsed = 0;
						int iconText = 0;

						if (inventoryItem != null){
							if (massiveGui.hero.inventory.equippedItem == inventoryItem){
								isEquipped = true;
							}
							else {

								if (w2 != null){ // if it's a weapon
									if (w2 != massiveGui.hero.inventory.equippedItem){



										// working out which one is the HIGHEST level item of the same type


										EquipmentAttributes highestOfTypeHeld = null;

										// if the item we're using is the one that they've CHOOSEN to BUY/EQUIP, and it's the same type as the one we've equipped...
										if (item.action == MassiveGuiPanelItemAction.Equip && w2.gameObject.tag == massiveGui.hero.inventory.equippedItem.gameObject.tag){
											// For an Equip row whose weapon shares the equipped
											// item's tag, the equipped item becomes the comparison
											// baseline and the inventory search below is skipped.
											highestOfTypeHeld = massiveGui.hero.inventory.equippedItem.gameObject.GetComponent<EquipmentAttributes>();
										}

										// if we don't have a highestOfTypeHeld yet...
										if (highestOfTypeHeld == null){
											// Otherwise the baseline is the held item with this
											// tag that scores highest on the chosen comparison
											// attribute. The first match starts the count at 1, a
											// higher score resets it to 1 and each tie adds one.
											foreach (InventoryItem loopedInInventory in massiveGui.hero.inventory.items){
												if (loopedInInventory.gameObject.tag == w2.gameObject.tag){
													EquipmentAttributes looped = loopedInInventory.gameObject.GetComponent<EquipmentAttributes>();

													if (highestOfTypeHeld == null){
														highestOfTypeHeld = looped;
														debugCurrentlyHeldItemNumbersUsed = 1;
													}
													else if (looped.GetValueOfChosenItemComparisonEquipmentAttributeType() > highestOfTypeHeld.GetValueOfChosenItemComparisonEquipmentAttributeType()){
														highestOfTypeHeld = looped;
														debugCurrentlyHeldItemNumbersUsed = 1;
													}
													else if (highestOfTypeHeld != null && looped.GetValueOfChosenItemComparisonEquipmentAttributeType() == highestOfTypeHeld.GetValueOfChosenItemComparisonEquipmentAttributeType()){
														debugCurrentlyHeldItemNumbersUsed ++;
													}
												}
											}
										}
										
										

										if (highestOfTypeHeld != null){
											item.betterOrWorseValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(item.betterOrWorseValue, highestOfTypeHeld, ea, ref iconText);
										}
										else { // if it's the first of the weapon type, and it's not the item we've chosen to BUY/EQUIP...
											// No held weapon has this tag, so the row counts as
											// better.
											item.betterOrWorseValue = 1;
										}


										// if the item we're using is the one that they've CHOOSEN to BUY/EQUIP, and it's NOT the same type as the one we've equipped...
										if (item.action == MassiveGuiPanelItemAction.Equip && w2.gameObject.tag != massiveGui.hero.inventory.equippedItem.gameObject.tag){
											// An Equip row whose weapon's tag differs from the
											// equipped item's gets -10, which matches none of the
											// arrow cases, so no indicator is drawn.
											item.betterOrWorseValue = -10;
										}

										// if item.betterOrWorseValue is 0 and we already hold several of the best of this type ...
										// then it should become a "different" icon
										int thresholdBetweenNewAndDifferent = 1;
										if (debugCurrentlyHeldItemNumbersUsed > thresholdBetweenNewAndDifferent && item.betterOrWorseValue == 0){
											item.betterOrWorseValue = 2;
										}
										

									}
								}
							}
						}
						else if (s != null){ // if it's a shield
							// Shields, hats and outfits compare against the hero's equipped piece,
							// and an equal result becomes 2. A hat row with no hat equipped counts
							// as better.
							if (massiveGui.hero.shield == s){ // if the item is the shield we have equipped right now...
								isEquipped = true;
							}
							else {
								item.betterOrWorseValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(item.betterOrWorseValue, massiveGui.hero.shield.GetComponent<EquipmentAttributes>(), ea, ref iconText);

								// if it's a different value...
								if (item.betterOrWorseValue == 0){ // by default, it'll be 0
									item.betterOrWorseValue = 2;
								}
							}
						}
						else if (h != null){ // if it's a hat
							if (massiveGui.hero.hat == h){
								isEquipped = true;
							}
							else {
								if (massiveGui.hero.hat != null){
									item.betterOrWorseValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(item.betterOrWorseValue, (EquipmentAttributes) massiveGui.hero.hat.GetComponent(typeof(EquipmentAttributes)), ea, ref iconText);

									// if it's a different value still...
									if (item.betterOrWorseValue == 0){ // by default, it'll be 0
										item.betterOrWorseValue = 2;
									}
								}
								else if (massiveGui.hero.hat == null){ // if it's a brand new type that we don't currently have...
									item.betterOrWorseValue = 1;
								}
							}
						}
						else if (o != null){ // if it's an outfit
							if (massiveGui.hero.outfit == o){
								isEquipped = true;
							}
							else {
								item.betterOrWorseValue = HeroEquipmentText.GetBetterOrWorseIndicatorValue(item.betterOrWorseValue, (EquipmentAttributes) massiveGui.hero.outfit.GetComponent(typeof(EquipmentAttributes)), ea, ref iconText);

								// if it's a different value still...
								if (item.betterOrWorseValue == 0){ // by default, it'll be 0
									item.betterOrWorseValue = 2;
								}

							}
						}

						// The action filters the indicators. Sell rows hide the up arrow, Purchase
						// rows keep only the up arrow, and all other rows hide the dash. So a dash
						// survives only on Sell rows, and a down arrow only on Sell and non-shop
						// rows.
						if (item.action == MassiveGuiPanelItemAction.Sell){
							if (item.betterOrWorseValue == 1){
								item.betterOrWorseValue = -10;
							}
						}
						else if (item.action == MassiveGuiPanelItemAction.Purchase){
							if (item.betterOrWorseValue == -1 || item.betterOrWorseValue == 0 || item.betterOrWorseValue == 2){
								item.betterOrWorseValue = -10;
							}
						}
						else { // not a shop
							if (item.betterOrWorseValue == 2){
								item.betterOrWorseValue = -10;
							}
						}



						string arrowSize = null;
						// Arrows are drawn at size 14 on Windows and macOS players and editors,
						// and at size 13 on every other platform.
						if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor){
							arrowSize = "14";
						}
						else {
							arrowSize = "13";
						}

						if (item.betterOrWorseValue == 1){
							item.text.text += " <size=" + arrowSize + "><color=#00af08>▲</color></size>";
							item.textShadow.text += " <size=" + arrowSize + ">▲</size>";
						}
						else if (item.betterOrWorseValue == -1){
							item.text.text += " <size=" + arrowSize + "><color=#b60000>▼</color></size>";
							item.textShadow.text += " <size=" + arrowSize + ">▼</size>";
						}
						else if (item.betterOrWorseValue == 2){
							item.text.text += " <size=" + arrowSize + "><color=#e18400>–</color></size>";
							item.textShadow.text += " <size=" + arrowSize + ">–</size>";
						}
						

						// Equipped rows get a localized "[Equipped]" tag in the GUI's equipped
						// colour, preceded by a space when the row has stars.
						if (isEquipped){
							if (item.stars > 0){
								item.text.text += " ";
								item.textShadow.text += " ";
							}
							item.text.text += "<size=12><color=" + massiveGui.equippedColor + ">[" + LanguageManager.GetString("PanelLeft_Equipped") + "]</color></size>";
							item.textShadow.text += "<size=12>[" + LanguageManager.GetString("PanelLeft_Equipped") + "]</size>";
						}
						
						
					}
					
					
					
					item.gameObject.SetActive(true);
				}
				else {
					// Rows on other pages are hidden but keep the page number and position
					// assigned in the layout pass above.
					item.gameObject.SetActive(false);
				}
			}



			// The page count comes from the last row's page, which is the highest because page
			// numbers only grow through the list. With 3 pages and page 1 selected, the indicator
			// reads grey dot, white dot, grey dot, each followed by a space.
			var numPages = massiveGui.currentCategory.items[massiveGui.currentCategory.items.Count - 1].page+1;
			pageIndicator.text = "";
			if (numPages > 1){
				for (int j = 0; j < numPages; j ++){
					if (j == selectedItemPage){
						pageIndicator.text += "• ";
					}
					else {
						pageIndicator.text += "<color=#545454>•</color> ";
					}
				}
			}
			
		}
		else {
			// With no selected row, no row is shown or hidden here; only the indicator is cleared.
			pageIndicator.text = "";
		}
		
	}
	
	
	//////////////////////
	// CREATING A VIEW

	public MassiveGuiPanelItem CreateItem(string itemName, string itemNameColor, string detailText, GameObject correspondingObject, MassiveGuiCategory category, Hero cgoBelongsToHero = null){

		// A null or empty name only logs a warning, using the linked object as the log context
		// when there is one; the row is still created.
		if (itemName == null || itemName.Length == 0){
			string warning = "WARNING: itemName param for CreateItem has 0 length.";
			if (correspondingObject){
				warning = warning + " correspondingObject: " + correspondingObject.name;
				Debug.LogWarning(warning, correspondingObject);
			}
			else {
				Debug.LogWarning(warning, gameObject);
			}
		}

		// The clone is parented to the category object and its local y is set to 0, while its
		// local x and z are kept.
		var item = ((GameObject) GameObject.Instantiate(itemPrefab)).GetComponent<MassiveGuiPanelItem>();
		item.transform.parent = category.transform;
		var tempVec = item.transform.localPosition;
		tempVec.y = 0;
		item.transform.localPosition = tempVec;

		// defaults...
		item.stars = 0;
		// -1 means no achievement, which keeps the row out of the achievement branch of
		// UpdateItemPositions.
		item.localAchievementIndex = -1;

		

		// Rows without EquipmentAttributes keep rarity 1 and zero stars; otherwise the star count
		// equals the item's rarity.
		var rarity = 1;
		EquipmentAttributes ea = null;
		if (correspondingObject != null){

			ea = correspondingObject.GetComponent<EquipmentAttributes>();
			if (ea != null){
				rarity = ea.rarity;
				item.stars = ea.rarity;
			}
		}


		int backgroundColorToGet = rarity-1;

		if (backgroundColorToGet > massiveGui.panelItemBackgroundRarityColors.Count-1){
			backgroundColorToGet = massiveGui.panelItemBackgroundRarityColors.Count-1;
		}
		backgroundColorToGet = 0;

		item.background.color = massiveGui.panelItemBackgroundRarityColors[backgroundColorToGet];

		
		item.correspondingGameObject = correspondingObject;
		
		item.SetText(itemName, itemNameColor);
		item.detailText = detailText;

		// A category's first row becomes its selected row; rows added later leave the selection
		// unchanged.
		category.items.Add(item);

		// select the first one added
		if (category.items.Count == 1){ 	
			category.SetSelectedItem(item);
		}

		if (correspondingObject != null){
			// An icon texture on the linked object activates the row's icon, which makes
			// UpdateItemPositions place the icon and shift the text right.
			MassiveGuiPanelItemVars itemVars = correspondingObject.GetComponent<MassiveGuiPanelItemVars>();
			if (itemVars != null){
				if (itemVars.iconTexture != null){
					item.icon.texture = itemVars.iconTexture;
					item.icon.gameObject.SetActive(true);
				}
			}
		}
		
		
		return item;
	}




}
