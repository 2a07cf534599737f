/*
 * Shows a detail description for the item selected in the current `massiveGui` category and keeps
 * a uGUI copy of that text in sync. `OnEnable` picks per-language pixel shifts for the value
 * column. `UpdateDetails` builds the text in a fixed order. First it uses the item's own text or a
 * special layout. An achievement, then a challenge, may replace it, and an icon may shift it. When
 * the second column is unused, the result is moved into the canvas `Text` and the legacy `GUIText`
 * is disabled. Stats and traits draw labels in `text` and values in `text2`, kept row-aligned by
 * matching newlines and line spacing.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

[Serializable]
public class MassiveGuiPanelRight : MassiveGuiPanel
{
	[Header("Stats & Traits")]
	public int statsOffset = 0;
	/// <summary>
	/// Extra horizontal pixels added to the traits value column; every language branch in
	/// `OnEnable` assigns it.
	/// </summary>
	public int traitsOffset = 0;

	/// <summary>
	/// Main label text, positioned from the background's pixel inset on every update.
	/// </summary>
	public GUIText text;
	/// <summary>
	/// Second column holding stat or trait values; it is active only for those two items.
	/// </summary>
	public GUIText text2;
	/// <summary>
	/// Icon shown left of the text when the selected item's object carries an icon texture.
	/// </summary>
	public GUITexture picture;

	public Hero hero;

	/// <summary>
	/// Canvas text that takes over display whenever `text2` is inactive.
	/// </summary>
	public RectTransform canvasTextRectTransform;
	/// <summary>
	/// Achievement sprite holder, shown only for items with an achievement index.
	/// </summary>
	public Image canvasImage;

	public void OnDisable()
	{
		// Both null checks guard against the canvas object already being destroyed during
		// teardown.
		if (this.canvasTextRectTransform != null && this.canvasTextRectTransform.gameObject != null)
		{
			this.canvasTextRectTransform.gameObject.SetActive(false);
		}
	}

	public void OnEnable()
	{
		this.canvasTextRectTransform.gameObject.SetActive(true);
		// `statsOffset` is reset here because several branches below only set `traitsOffset`, so
		// for example French ends with stats 0 and traits 45.
		this.statsOffset = 0;
		if (LanguageManager.Global.currentLanguage == Language.Russian)
		{
			// The Russian offsets come from localised strings, so `int.Parse` throws if either
			// string is not an integer.
			this.statsOffset = int.Parse(LanguageManager.GetString("Russian_StatsOffsetInteger"));
			this.traitsOffset = int.Parse(LanguageManager.GetString("Russian_TraitsOffsetInteger"));
		}
		else if (LanguageManager.Global.currentLanguage == Language.French)
		{
			this.traitsOffset = 45;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Spanish)
		{
			this.traitsOffset = 105;
			this.statsOffset = 10;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Italian)
		{
			this.traitsOffset = 80;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Japanese)
		{
			this.traitsOffset = 15;
			this.statsOffset = 25;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Turkish)
		{
			this.traitsOffset = 25;
			this.statsOffset = 55;
		}
		else if (LanguageManager.Global.currentLanguage == Language.German)
		{
			this.traitsOffset = 65;
			this.statsOffset = 85;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Finnish)
		{
			this.traitsOffset = 85;
		}
		else if (LanguageManager.Global.currentLanguage == Language.PortugueseBrazil)
		{
			this.traitsOffset = 95;
			this.statsOffset = 65;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Slovenian)
		{
			this.traitsOffset = 100;
			this.statsOffset = 50;
		}
		else if (LanguageManager.Global.currentLanguage == Language.Korean)
		{
			this.traitsOffset = 15;
			// Korean stats column ends up 130 pixels further right.
			this.statsOffset = 30 + 100;
		}
		else
		{
			this.statsOffset = 0;
			this.traitsOffset = 0;
		}
	}

	/// <summary>
	/// Rebuilds the panel for the current selection, storing `newHero` first because later branches
	/// read its index and stats.
	/// </summary>
	public void UpdateDetails( Hero newHero )
	{
		this.hero = newHero;

		Vector2 temp = this.text.pixelOffset;
		// Places the text 18 pixels in from the background's left edge and 21 below its top,
		// before any icon or spacing shift is applied.
		temp.x = this.background.pixelInset.x + 18.0f;
		temp.y = this.background.pixelInset.y + this.background.pixelInset.height - 21.0f;
		this.text.pixelOffset = temp;

		// The icon is hidden by default and shown again further down only if the selected item
		// supplies a texture.
		this.picture.gameObject.SetActive(false);
		if (this.massiveGui.currentCategory.selectedItem != null)
		{
			this.text.text = this.massiveGui.currentCategory.selectedItem.detailText;
			this.text.lineSpacing = 1.0f;
			// Hidden by default; only the stats and traits branches reactivate it.
			this.text2.gameObject.SetActive(false);

			int i = 0;
			if (this.massiveGui.currentCategory.selectedItem.action == MassiveGuiPanelItemAction.MobileCoop_EditPlayerName)
			{
				StringBuilder builder = new StringBuilder();
				builder.Append(LanguageManager.GetString("MobileCoop_EditName_Description"));
				// Player numbers are shown 1-based, so `PlayerIndex` 0 displays as 1.
				builder.Replace("%NUMBER%", (this.hero.PlayerIndex + 1).ToString());
				this.text.text = builder.ToString();
			}
			else if (this.massiveGui.currentCategory.selectedItem.action == MassiveGuiPanelItemAction.ToggleLockCursorToWindow)
			{
				StringBuilder builder = new StringBuilder();
				builder.Append(LanguageManager.GetString("LockCursorToWindow") + ": ");
				if (SettingsManager.Global.savedSettings.lockCursorToWindow)
				{
					builder.Append("<color=#05cb00>" + LanguageManager.GetString("PanelRight_On") + "</color>");
				}
				else
				{
					builder.Append("<color=#cb0000>" + LanguageManager.GetString("PanelRight_Off") + "</color>");
				}
				this.text.text = builder.ToString();
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.upDownNavigatesWeaponWheelPanelItem)
			{
				this.text.text = LanguageManager.GetString("PanelRight_WhenPressingUpDownToSwitchItems");
				// A stored value of 1 means weapon-wheel order; any other value, including a
				// missing key read as 0, shows the default order line.
				if (PlayerPrefs.GetInt("UpDownNavigatesWeaponWheel") == 1)
				{
					this.text.text += "\n" + "<color=#00deff>" + LanguageManager.GetString("PanelRight_UseWeaponWheelItemOrder") + "</color>";
				}
				else
				{
					this.text.text += "\n" + "<color=#00deff>" + LanguageManager.GetString("PanelRight_UseDefaultInventoryItemOrder") + "</color>";
				}
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.autoSelectControllerInputPanelItem)
			{
				this.text.text = LanguageManager.GetString("PanelRight_DuringSingleplayerGameAutoSelectInputDevice") + " ";
				if (AutomaticDeviceSelectionManager.Global.SettingValue == (int)AutomaticDeviceSelectionType.Yes)
				{
					this.text.text += "<color=#05cb00>" + LanguageManager.GetString("PanelRight_On") + "</color>";
				}
				else
				{
					this.text.text += "<color=#cb0000>" + LanguageManager.GetString("PanelRight_Off") + "</color>";
				}
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.aboutPanelItem)
			{
				// 1.6 triggers the 12-pixel upward nudge further down.
				this.text.lineSpacing = 1.6f;
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.decalLimitPanelItem)
			{
				int notches = PlayerPrefs.GetInt("DecalLimitNotches");
				this.text.text += "\n\n" + " - [ ";
				// Draws one block per possible notch, with unset ones in a black color tag; with 3
				// notches out of 5, three blocks show plainly and two in black.
				for (i = 0; i < Game.MaxDecalNotches; i++)
				{
					if (i < notches)
					{
						this.text.text += "■";
					}
					else
					{
						this.text.text += "<color=#000000>■</color>";
					}
				}
				this.text.text += " ]" + " +";

				StringBuilder builder = new StringBuilder();
				// The non-breaking space keeps the blank line from collapsing, per the existing
				// font-size note.
				builder.Append("\n\u00A0\n");
				builder.Append(LanguageManager.GetString("PanelRight_MaxVisibleDecalsAndBodyParts_Caps_Colon"));
				builder.Append( " " + "<color=#00deff>");
				// Each notch allows 50 items, so 4 notches displays 200.
				builder.Append( (notches * 50).ToString() );
				builder.Append("</color>" + "\n\u00A0\n"); //nbsp empty newline is a hack for font size.
				builder.Append( LanguageManager.GetString("PanelRight_DecalsAndBodyPartsConsistOfBloodSplats") );
				builder.Append( "\n\u00A0\n");
				builder.Append( LanguageManager.GetString("PanelRight_IfYourFramerateIsStutteringTryLowering") );
				
				this.text.text += builder.ToString();
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.musicPanelItem)
			{
				this.text.text += "\n\n" + " - [ ";
				// The bar has a fixed 10 cells; a music level of 7 draws seven plain blocks and
				// three black ones.
				for (i = 0; i < 10; i++)
				{
					if (i < this.massiveGui.hero.ui.vm.musicLevel)
					{
						this.text.text += "■";
					}
					else
					{
						this.text.text += "<color=#000000>■</color>";
					}
				}
				this.text.text += " ]" + " +";
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.soundEffectsPanelItem)
			{
				this.text.text += "\n\n" + " - [ ";
				// Same 10-cell bar as music, filled to the sound-effects level.
				for (i = 0; i < 10; i++)
				{
					if (i < this.massiveGui.hero.ui.vm.sfxLevel)
					{
						this.text.text += "■";
					}
					else
					{
						this.text.text += "<color=#000000>■</color>";
					}
				}
				this.text.text += " ]" + " +";
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.statsPanelItem)
			{
				// Labels and values are collected in parallel lists so entry n of each lands on
				// the same visual row.
				List<string> KEYS = new List<string>();
				List<string> VALUES = new List<string>();

				this.text.text += "\n";
				// Starting `text2` with one newline matches the newline appended to `text`,
				// keeping values level with their labels.
				this.text2.text = "\n";

				KEYS.Add(LanguageManager.GetString("PanelRight_AttacksBlocked"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.shieldBlocks));

				KEYS.Add(LanguageManager.GetString("PanelRight_AttacksPerformed"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.attacksPerformed));

				KEYS.Add(LanguageManager.GetString("PanelRight_ChestsOpened"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.treasureChestsOpened));

				KEYS.Add(LanguageManager.GetString("PanelRight_CoinsEarned"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.coinsEarned));

				KEYS.Add(LanguageManager.GetString("PanelRight_CoinsSpent"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.coinsSpent));

				KEYS.Add(LanguageManager.GetString("PanelRight_DamageDealt"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.damageDealt));

				KEYS.Add(LanguageManager.GetString("PanelRight_DamageReceived"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.damageTaken));

				KEYS.Add(LanguageManager.GetString("PanelRight_EnemiesSlain"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.enemiesSlain));

				KEYS.Add(LanguageManager.GetString("PanelRight_JumpsPerformed"));
				VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.jumps));

				// On screens taller than 600 pixels five more stats are listed, giving 14 rows
				// instead of 9.
				if( Screen.height > 600 )
				{
					KEYS.Add(LanguageManager.GetString("PanelRight_HealthRecovered"));
					VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.healthRecovered));

					KEYS.Add(LanguageManager.GetString("PanelRight_ItemsFromChests"));
					VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.itemsGainedFromChests));

					KEYS.Add(LanguageManager.GetString("PanelRight_ItemsPurchased"));
					VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.itemsPurchased));

					KEYS.Add(LanguageManager.GetString("PanelRight_ItemsSold"));
					VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.itemsSold));

					KEYS.Add(LanguageManager.GetString("PanelRight_SoulsAcquired"));
					VALUES.Add(NumberHelper.NumberFormat(this.hero.stats.soulsEarned));
				}

				foreach (string key in KEYS)
				{
					// An empty key emits a bare newline so an empty value row stays aligned.
					if (key.Length > 0)
					{
						string tab = "\n    ";
						this.text.text += tab + key + ":";
					}
					else
					{
						this.text.text += "\n";
					}
				}
				foreach (string val in VALUES)
				{
					this.text2.text += "\n" + val;
				}
				
				// Both columns must share line spacing or values drift away from their labels on
				// later rows.
				this.text.lineSpacing = 1.25f;
				this.text2.lineSpacing = 1.25f;

				this.text2.pixelOffset = this.text.pixelOffset;
				Vector2 pixelOffset = this.text2.pixelOffset;
				// Values start 190 pixels right of the labels plus the language offset, for
				// example 275 for German.
				pixelOffset.x += 190 + this.statsOffset;
				this.text2.pixelOffset = pixelOffset;
				this.text2.gameObject.SetActive(true);
			}
			else if (this.massiveGui.currentCategory.selectedItem == this.massiveGui.traitsPanelItem)
			{
				List<string> KEYS = new List<string>();
				List<string> VALUES = new List<string>();

				// The traits value column starts with two newlines, or one for Korean, so in
				// Korean the values sit one row higher relative to the labels.
				this.text.text += "\n";
				if (LanguageManager.Global.currentLanguage != Language.Korean)
				{
					this.text2.text = "\n\n";
				}
				else
				{
					this.text2.text = "\n";
				}

				KEYS.Add(LanguageManager.GetString("PanelRight_MaxHealth"));
				VALUES.Add("" + this.hero.maxHealth);

				KEYS.Add(LanguageManager.GetString("PanelRight_BaseDamage"));
				// Each trait value sums the hero's own passive and the gear bonus, for example
				// base damage 3 plus gear 2 shows "+5".
				VALUES.Add("+" + (this.hero.baseDamage + this.hero.passives.gear_baseDamage));

				KEYS.Add(LanguageManager.GetString("PanelRight_CoinFind"));
				VALUES.Add("+" + (this.hero.passives.extraCoins + this.hero.passives.gear_extraCoins));

				KEYS.Add(LanguageManager.GetString("PanelRight_CritChance"));
				VALUES.Add("+" + (this.hero.passives.critChance + this.hero.passives.gear_critChance) + "%");

				KEYS.Add(LanguageManager.GetString("PanelRight_HealthFind"));
				VALUES.Add("+" + (this.hero.passives.extraHealthDropChance + this.hero.passives.gear_extraHealthDropChance) + "%");

				KEYS.Add(LanguageManager.GetString("PanelRight_HealthRegen"));
				VALUES.Add("+" + (this.hero.passives.healthRegen + this.hero.passives.gear_healthRegen));

				KEYS.Add(LanguageManager.GetString("PanelRight_StunDurations"));
				VALUES.Add("-" + (this.hero.passives.reducedStunDuration + this.hero.passives.gear_reducedStunDuration) + "%");

				KEYS.Add(LanguageManager.GetString("PanelRight_HealthOnKill"));
				VALUES.Add("+" + (this.hero.passives.healthOnKill + this.hero.passives.gear_healthOnKill));

				// The blank pair inserted first acts as a separator row before the resistances on
				// taller screens.
				if( Screen.height > 600 )
				{
					KEYS.Add("");
					VALUES.Add("");

					KEYS.Add(LanguageManager.GetString("PanelRight_PhysicalResist"));
					// Each resistance adds its specific value and `resistAll` from both the hero
					// and the gear, so 5, 2, 3 and 0 show "10".
					VALUES.Add("" + (this.hero.passives.physicalResistance + this.hero.passives.resistAll + this.hero.passives.gear_physicalResistance + this.hero.passives.gear_resistAll));

					KEYS.Add(LanguageManager.GetString("PanelRight_AcidResist"));
					VALUES.Add("" + (this.hero.passives.acidResistance + this.hero.passives.resistAll + this.hero.passives.gear_acidResistance + this.hero.passives.gear_resistAll));

					KEYS.Add(LanguageManager.GetString("PanelRight_FireResist"));
					VALUES.Add("" + (this.hero.passives.fireResistance + this.hero.passives.resistAll + this.hero.passives.gear_fireResistance + this.hero.passives.gear_resistAll));

					KEYS.Add(LanguageManager.GetString("PanelRight_LightningResist"));
					VALUES.Add("" + (this.hero.passives.lightningResistance + this.hero.passives.resistAll + this.hero.passives.gear_lightningResistance + this.hero.passives.gear_resistAll));
				}

				foreach (string key in KEYS)
				{
					if (key.Length > 0)
					{
						string tab = "\n    ";
						this.text.text += tab + key + ":";
					}
					else
					{
						this.text.text += "\n";
					}
				}
				foreach (string val in VALUES)
				{
					this.text2.text += "\n" + val;
				}
				
				this.text.lineSpacing = 1.25f;
				this.text2.lineSpacing = 1.25f;

				this.text2.pixelOffset = this.text.pixelOffset;
				{
					Vector2 pixelOffset = this.text2.pixelOffset;
					// Trait values sit 165 pixels right plus the traits offset, a narrower gap
					// than the 190 used for stats.
					pixelOffset.x += 165 + this.traitsOffset;
					this.text2.pixelOffset = pixelOffset;
					this.text2.gameObject.SetActive(true);
				}
			}
			else if (this.massiveGui.currentCategory.selectedItem.descriptionLineSpacing > 0.5f)
			{
				this.text.lineSpacing = this.massiveGui.currentCategory.selectedItem.descriptionLineSpacing;
				this.text2.lineSpacing = this.massiveGui.currentCategory.selectedItem.descriptionLineSpacing;
			}


			LocalAchievement localAchievement = null;
			// A negative index means no achievement; otherwise its text replaces whatever the
			// branches above produced.
			if (this.massiveGui.currentCategory.selectedItem.localAchievementIndex >= 0)
			{
				localAchievement = LocalAchievementManager.Get().achievements[this.massiveGui.currentCategory.selectedItem.localAchievementIndex];
				DateTime dt = LocalAchievementManager.GetDateTimeFromUnixTimestamp(localAchievement.timeAchieved);

				StringBuilder builder = new StringBuilder();
				// A timestamp below 1.0 is treated as never earned.
				if (localAchievement.timeAchieved >= 1.0)
				{
					builder.Append("<color=#0094b4>");
					builder.Append(LanguageManager.GetString("PanelRight_EarnedOnDATE"));
					string formatDate = "yyyy-mm-dd";
					// The "u" format starts with the date, so keeping the first 10 characters (the
					// length of `formatDate`) leaves only the year-month-day part.
					builder.Replace("%DATE%", dt.ToString("u").Substring(0, formatDate.Length));
					builder.Append("</color>");
				}
				else
				{
					builder.Append("<color=#a47400>");
					builder.Append(LanguageManager.GetString("PanelRight_NotYetEarned"));
					builder.Append("</color>");
				}

				string[] localisedStrings = LanguageManager.GetLocalisedAchievementStringsFromEnglishTitle(localAchievement.title);
				// Element 0 of the localised pair is shown as the large title and element 1 as the
				// body under the earned line.
				string newText = string.Format("<size=20>{0}</size>" + "\n\n" + "<size=12>{1}</size>" + "\n\n" + "<size=16><color=#e3e3e3>{2}</color></size>", localisedStrings[0], builder.ToString(), localisedStrings[1]);
				this.text.text = newText;
				this.canvasImage.sprite = localAchievement.sprite;
				if (!this.canvasImage.gameObject.activeSelf)
				{
					this.canvasImage.gameObject.SetActive(true);
				}
			}
			else if (this.canvasImage.gameObject.activeSelf)
			{
				this.canvasImage.gameObject.SetActive(false);
			}

			
			Challenge challenge = this.massiveGui.currentCategory.selectedItem.challenge;
			// Challenge items overwrite the text again, so a challenge's layout wins over an
			// achievement's.
			if (challenge.type != ChallengeType.None)
			{
				DateTime dt = LocalAchievementManager.GetDateTimeFromUnixTimestamp(challenge.timeAchieved);

				string justificationWarningMessageDependingOnPlatform;
				// Platform is detected by the presence of tagged scene objects, and either tag
				// adds the leaderboard note.
				bool ios = (GameObject.FindWithTag("IS_IOS") != null);
				bool steam = (GameObject.FindWithTag("IS_STEAM") != null);
				if (steam || ios)
				{
					StringBuilder builder = new StringBuilder();
					builder.Append(" ");
					builder.Append(LanguageManager.GetString("PanelRight_LeaderboardSubmissionsWillBeRestricted"));
					builder.Replace("%CHALLENGE%", StringManager.Challenge);
					justificationWarningMessageDependingOnPlatform = builder.ToString();
				}
				else
				{
					justificationWarningMessageDependingOnPlatform = "";
				}

				StringBuilder sb = new StringBuilder();
				sb.Append("\n" + "<size=15><color=#7c7570>");
				sb.Append("<color=#d2671a>");
				sb.Append(LanguageManager.GetString("MassiveGui_Warning_Caps_Colon"));
				sb.Append(" ");
				sb.Append("</color>");
				sb.Append(LanguageManager.GetString("PanelRight_SelectingThisChallengeWillBeginANewGame"));
				sb.Append(" ");
				sb.Append(LanguageManager.GetString("PanelRight_AchievementsWillNotBeEarnedDuringChallenge"));
				// This replacement runs before the platform note is appended, which has already
				// had its own placeholder replaced.
				sb.Replace("%CHALLENGE%", StringManager.Challenge);
				sb.Append( justificationWarningMessageDependingOnPlatform );
				sb.Append("</color></size>");
				string steam_And_Inputting_cheats_warning = sb.ToString();

				sb = new StringBuilder();
				sb.Append(LanguageManager.GetString("PanelRight_CompletedOnDATE"));
				if (LanguageManager.Global.currentLanguage == Language.English)
				{
					// English shows the day, full month name and year in upper case; other
					// languages use the numeric year-month-day form.
					sb.Replace("%DATE%", dt.ToString("dd MMMM yyyy").ToUpper());
				}
				else
				{
					sb.Replace( "%DATE%", dt.ToString("yyyy-MM-dd") );
				}
				string completedOnDate = sb.ToString();
				
				string newText = string.Format("{0}" + "\n\n" + "{1}" + "\n\n" + "{2}" + "\n\n" + "{3}" + "\n\n" + "{4}", 
				                               "<size=28><color=" + challenge.titleHexColor + ">" + challenge.title + "</color></size>",
				                               "<size=14>" + LanguageManager.GetString("PanelRight_HighestRoomReached") + " <color=" + challenge.titleHexColor + ">" + challenge.highestRoomReached + "</color></size>",
				                               "<size=12>" + ((challenge.timeAchieved >= 1.0)? "<color=#0094b4>" + completedOnDate + "</color>" : "<color=#a47400>" + LanguageManager.GetString("PanelRight_NotYetCompleted") + "</color>") + "</size>",
				                               challenge.description, 
				                               steam_And_Inputting_cheats_warning
				                               );
				
				this.text.text = newText;
			}


			// Only an item whose linked object carries a `MassiveGuiPanelItemVars` with a texture
			// gets an icon.
			GameObject gameObject = this.massiveGui.currentCategory.selectedItem.correspondingGameObject;
			MassiveGuiPanelItemVars varsComponent = null;
			if (gameObject != null)
			{
				varsComponent = gameObject.GetComponent<MassiveGuiPanelItemVars>();
			}
			if (varsComponent != null)
			{
				if (varsComponent.iconTexture != null)
				{
					this.picture.texture = varsComponent.iconTexture;
					this.picture.gameObject.SetActive(true);

					if (this.picture.texture != null)
					{
						Rect rect = this.picture.pixelInset;
						// The icon sits 8 pixels in from the background edge, with its top level
						// with the text's current y.
						rect.x = this.massiveGui.rightPanel.background.pixelInset.x + 20 - 12;
						rect.y = this.text.pixelOffset.y - this.picture.pixelInset.height;
						this.picture.pixelInset = rect;
						
						Vector2 temp2 = this.text.pixelOffset;
						// Text moves right by the icon width minus 10 and down 5, so a 64-pixel
						// icon shifts it 54 pixels.
						temp2.x += this.picture.pixelInset.width + 2 - 12;
						temp2.y -= 5;
						this.text.pixelOffset = temp2;
					}
				}
			}

			// These exact float comparisons only match the literals assigned above or an equal
			// per-item spacing; wider spacing gets a larger upward shift on both columns.
			if (this.text.lineSpacing == 1.25f)
			{
				Vector2 movement = this.text.pixelOffset;
				movement.y += 5;
				this.text.pixelOffset = movement;

				movement = this.text2.pixelOffset;
				movement.y += 5;
				this.text2.pixelOffset = movement;
			}
			else if (this.text.lineSpacing == 1.40f)
			{
				Vector2 movement = this.text.pixelOffset;
				movement.y += 7;
				this.text.pixelOffset = movement;

				movement = this.text2.pixelOffset;
				movement.y += 7;
				this.text2.pixelOffset = movement;
			}
			else if (this.text.lineSpacing == 1.60f)
			{
				Vector2 movement = this.text.pixelOffset;
				movement.y += 12;
				this.text.pixelOffset = movement;

				movement = this.text2.pixelOffset;
				movement.y += 12;
				this.text2.pixelOffset = movement;
			}
			

			if (!this.text.enabled)
			{
				this.text.enabled = true;
			}
			
			// Two-column layouts stay on the legacy `GUIText` and hide the canvas copy.
			if (this.text2.gameObject.activeSelf)
			{
				if (this.canvasTextRectTransform.gameObject.activeSelf)
				{
					this.canvasTextRectTransform.gameObject.SetActive(false);
				}
			}
			else
			{
				Rect temp22 = this.background.GetScreenRect();
				Rect temp33 = this.text.GetScreenRect();
				
				Vector2 pos = this.canvasTextRectTransform.anchoredPosition;
				// The canvas text starts 2 pixels right of the `GUIText` and 16 above the
				// background's bottom edge.
				pos.x = temp33.min.x + 2;
				pos.y = temp22.min.y + 14 + 2;
				this.canvasTextRectTransform.anchoredPosition = pos;
				
				
				int pixelOffset = (int)(temp33.min.x - temp22.min.x);
				
				Vector2 size = this.canvasTextRectTransform.sizeDelta;
				// Width is the background width minus the text's indent and 18, so a 400-wide
				// background with a 30-pixel indent gives 352.
				size.x = temp22.width - pixelOffset - 18f;
				size.y = temp22.height - 36f; //this one might not work for all languages, but that may be okay.
				this.canvasTextRectTransform.sizeDelta = size;


				
				Text textComponent = (Text)this.canvasTextRectTransform.GetComponent(typeof(Text));
				textComponent.text = this.text.text;
				textComponent.lineSpacing = this.text.lineSpacing;

				
				if( localAchievement != null ) //add for achievements
				{
					Vector2 temp222 = this.canvasTextRectTransform.anchoredPosition;
					// Achievement text moves 107 right and shrinks by 100 to leave room for the
					// achievement image.
					temp222.x += 107;
					this.canvasTextRectTransform.anchoredPosition = temp222;

					Vector2 temp444 = this.canvasTextRectTransform.sizeDelta;
					temp444.x -= 100;
					this.canvasTextRectTransform.sizeDelta = temp444;
				}
				
				// Disabling the `GUIText` leaves the canvas copy as the only visible text.
				this.text.enabled = false;
				
				if (!this.canvasTextRectTransform.gameObject.activeSelf)
				{
					Vector2 temp55 = this.canvasTextRectTransform.anchoredPosition;
					// When the canvas text is inactive, its y is set to -9000 before activation,
					// replacing the position computed above for this call; a later call with the
					// object active keeps the computed position.
					temp55.y = -9000;
					this.canvasTextRectTransform.anchoredPosition = temp55;
					this.canvasTextRectTransform.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			// An empty category hides the second column and the image, and only mirrors the text
			// to the canvas without toggling either text's visibility.
			this.text.text = LanguageManager.GetString("PanelRight_ThisCategoryIsEmpty");
			this.text2.gameObject.SetActive(false);
			this.canvasImage.gameObject.SetActive(false);
			
			Text textComponent = (Text)this.canvasTextRectTransform.GetComponent(typeof(Text));
			textComponent.text = this.text.text;
			textComponent.lineSpacing = this.text.lineSpacing;
		}
	}
}
