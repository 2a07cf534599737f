/*
 * Shows a table of up to ten saved high scores for one kitten-sacrifice count (0 to 9) and lets
 * the player page between counts. ShowHighScores is the entry point: it localises the headers,
 * freezes time when any hero lives, lays out the rows once, loads the chosen list on first use,
 * fills and highlights rows, then sizes the background. UpdateCanvas then mirrors that background
 * onto a Canvas. While the object is active, Update reads input each frame. It either calls
 * ShowHighScores again to switch counts or deactivates the object to close the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class HighScoresGUI : MonoBehaviour {
	
	public Canvas		canvas;
	public CanvasGroup	canvasGroup;

	public RectTransform		backgroundRectTransform;
	public GUITexture			background;
	public GUITexture			leftBorder;
	public GUITexture			rightBorder;
	public GUITexture			bottomBorder;
	public GUITexture			innerShadowBottom;
	public GUITexture			shadowBottom;
	/// <summary>
	/// Every texture in this list is deactivated in Awake.
	/// </summary>
	public List<GUITexture>		legacyTexturesToDisable = new List<GUITexture>();

	public Hero					hero;

	public int					currentKittenNumber;
	public GUIText				kittens;
	/// <summary>
	/// Inserted into a rich-text color tag around every kitten digit except the selected one.
	/// </summary>
	public string				kittensFadedColor;
	public GameObject			rowsContainer;
	/// <summary>
	/// Index 0 is the template row already in the scene; ShowHighScores clones it until there are
	/// ten rows, and index i shows rank i + 1.
	/// </summary>
	public List<HighScoreRow>	highScoreRows = new List<HighScoreRow>();
	/// <summary>
	/// Indexed by kitten count, so it needs at least ten slots; entries are filled lazily from
	/// storage.
	/// </summary>
	public HighScoreList[]		highScoreLists;
	/// <summary>
	/// Kitten counts whose list is already in highScoreLists; a count listed here is served from
	/// memory until ClearCache empties the list.
	/// </summary>
	public List<int>			kittenNumbersLoadedFromDisk = new List<int>();
	
	/// <summary>
	/// Compared with the 1-based rank being drawn; any value below 0 turns highlighting off.
	/// </summary>
	public int					rowToHighlight;
	public Color				highlightColor;

	public GUIText				quickRestart;
	public GUIText				quickRestartShadow;
	public GameObject			mobileQuickRestart;
	public List<GUIText>		mobileButtonGUITexts;
	public List<GUITexture>		mobileButtonGUITextures;

	public GameObject			bottomRow;
	/// <summary>
	/// Set the first time a small screen is seen, so the layout shifts in ShowHighScores run only
	/// once; nothing in this class sets it back.
	/// </summary>
	public bool					hasBeenResizedForSmallScreens;

	public GUIText				rankColText;

	[Header("GUI Texts")]
	public GUIText				titleTextComponent;
	public GUIText 				roomsClearedHeaderA;
	public GUIText 				roomsClearedHeaderB;
	public GUIText 				roomsClearedColText;
	public GUIText 				timePlayedHeaderA;
	public GUIText 				timePlayedHeaderB;
	public GUIText 				timePlayedColText;
	public GUIText 				enemiesSlainHeaderA;
	public GUIText 				enemiesSlainHeaderB;
	public GUIText 				soulsAcquiredHeaderA;
	public GUIText 				soulsAcquiredHeaderB;
	public GUIText 				coinsLeftoverHeaderA;
	public GUIText 				coinsLeftoverHeaderB;
	public GUIText 				eventsCompletedHeaderA;
	public GUIText 				eventsCompletedHeaderB;
	public GUIText 				punishmentsActivatedHeaderA;
	public GUIText 				punishmentsActivatedHeaderB;
	public GUIText 				dateAchievedHeaderA;
	public GUIText 				dateAchievedHeaderB;
	public GUIText 				dateAchievedColText;

	void Awake () {
		foreach ( GUITexture guiTexture in legacyTexturesToDisable )
			guiTexture.gameObject.SetActive( false );
	}

	/// <summary>
	/// Player indicators are hidden only when there are two or more heroes, and OnDisable restores
	/// them under the same test, so both checks must stay matched.
	/// </summary>
	void OnEnable () {
		if ( hero.ui.gameInfo.heroes.Count > 1 ) {
			foreach ( Hero h in hero.ui.gameInfo.heroes )
				h.playerIndicator.gameObject.SetActive( false );
		}
	}

	void OnDisable () {
		if ( hero.ui.gameInfo.heroes.Count > 1 ) {
			foreach ( Hero h in hero.ui.gameInfo.heroes )
				h.playerIndicator.gameObject.SetActive( true );
		}

		// Also hides the separate Canvas that UpdateCanvas turned on, so the backing panel goes
		// away with the table.
		canvas.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// Rebuilt on every ShowHighScores call, so a language change shows the next time the table
	/// opens. Each header string may carry a %NEWLINE% token that becomes a line break; the whole
	/// header then goes in the A text with line spacing 1.1, and the B text is hidden.
	/// </summary>
	void LocaliseTextComponents () {
		StringBuilder text = new StringBuilder();

		titleTextComponent.text = LanguageManager.GetString("HighScores_HighScores");

		Debug.Log( "CURRENT LANGUAGE: " + LanguageManager.Global.currentLanguage );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_RoomsCleared") );
		text.Replace( "%NEWLINE%", "\n" );
		roomsClearedHeaderA.lineSpacing = 1.1f;
		roomsClearedHeaderA.text = text.ToString();
		roomsClearedHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_TimePlayed") );
		text.Replace( "%NEWLINE%", "\n" );
		timePlayedHeaderA.lineSpacing = 1.1f;
		timePlayedHeaderA.text = text.ToString();
		timePlayedHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_EnemiesSlain") );
		text.Replace( "%NEWLINE%", "\n" );
		enemiesSlainHeaderA.lineSpacing = 1.1f;
		enemiesSlainHeaderA.text = text.ToString();
		enemiesSlainHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_SoulsAcquired") );
		text.Replace( "%NEWLINE%", "\n" );
		soulsAcquiredHeaderA.lineSpacing = 1.1f;
		soulsAcquiredHeaderA.text = text.ToString();
		soulsAcquiredHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_CoinsLeftover") );
		text.Replace( "%NEWLINE%", "\n" );
		coinsLeftoverHeaderA.lineSpacing = 1.1f;
		coinsLeftoverHeaderA.text = text.ToString();
		coinsLeftoverHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_EventsCompleted") );
		text.Replace( "%NEWLINE%", "\n" );
		eventsCompletedHeaderA.lineSpacing = 1.1f;
		eventsCompletedHeaderA.text = text.ToString();
		eventsCompletedHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_PunishmentsActivated") );
		text.Replace( "%NEWLINE%", "\n" );
		punishmentsActivatedHeaderA.lineSpacing = 1.1f;
		punishmentsActivatedHeaderA.text = text.ToString();
		punishmentsActivatedHeaderB.gameObject.SetActive( false );

		text = new StringBuilder();
		text.Append( LanguageManager.GetString("HighScores_DateAchieved") );
		text.Replace( "%NEWLINE%", "\n" );
		dateAchievedHeaderA.lineSpacing = 1.1f;
		dateAchievedHeaderA.text = text.ToString();
		dateAchievedHeaderB.gameObject.SetActive( false );
	}

	/// <summary>
	/// After this, the next ShowHighScores for any count reloads that count's list from storage.
	/// </summary>
	public void ClearCache () {
		kittenNumbersLoadedFromDisk.Clear();
	}
	
	/// <summary>
	/// kittensSacrificed picks the list and must be 0 to 9 because it indexes highScoreLists;
	/// newHero replaces hero before anything below reads it.
	/// </summary>
	public void ShowHighScores ( int kittensSacrificed, Hero newHero ) {
		LocaliseTextComponents();
		
		hero = newHero;
		
		// Time is frozen only while at least one hero is alive; Update sets the time scale back to
		// 1 when the table closes.
		bool considerAlive = false;
		for ( int i = 0; i < hero.ui.gameInfo.heroes.Count; i++ ) {
			if ( hero.ui.gameInfo.heroes[i].isAlive ) {
				considerAlive = true;
				break;
			}
		}
		
		if ( considerAlive ) {
			Time.timeScale = 0;
		}
		
		hero.ui.prefabMaster.enabled = false;
		
		// Counts the cloned rows; with the template that makes ten ranks, and the fill loop stops
		// at rank numberOfRows + 2.
		int numberOfRows = 9;

		bool showLastTwoRows = false;
		// Screens 600 pixels tall or less get a compact layout, and rows 9 and 10 are hidden
		// further down. The one-time block moves the panel to y 0, hides the bottom row, lowers
		// mobile buttons by 30 pixels and sets fixed x offsets for the rank, rooms, time and date
		// columns.
		if ( Screen.height <= 600 ) {
			showLastTwoRows = true;
			if ( !hasBeenResizedForSmallScreens ) {
				hasBeenResizedForSmallScreens = true;

				Vector3 pos = this.transform.position;
				pos.y = 0;
				this.transform.position = pos;

				bottomRow.SetActive( false );

				for ( int i = 0; i < mobileButtonGUITexts.Count; i++ ) {
					GUIText text = mobileButtonGUITexts[i];
					Vector2 pixelOffset = text.pixelOffset;
					pixelOffset.y -= 30;
					text.pixelOffset = pixelOffset;
				}

				for ( int i = 0; i < mobileButtonGUITextures.Count; i++ ) {
					GUITexture mobileButtonGUITexture = mobileButtonGUITextures[i];
					Rect pixelInset = mobileButtonGUITexture.pixelInset;
					pixelInset.y -= 30;
					mobileButtonGUITexture.pixelInset = pixelInset;
				}

				Vector2 rankColTextPosition = rankColText.pixelOffset;
				rankColTextPosition.x = -380;
				rankColText.pixelOffset = rankColTextPosition;

				Vector2 roomsClearedHeaderAPosition = roomsClearedHeaderA.pixelOffset;
				roomsClearedHeaderAPosition.x = -322;
				roomsClearedHeaderA.pixelOffset = roomsClearedHeaderAPosition;
				Vector2 roomsClearedHeaderBPosition = roomsClearedHeaderB.pixelOffset;
				roomsClearedHeaderBPosition.x = -322;
				roomsClearedHeaderB.pixelOffset = roomsClearedHeaderBPosition;
				Vector2 roomsClearedColTextPosition = roomsClearedColText.pixelOffset;
				roomsClearedColTextPosition.x = -322;
				roomsClearedColText.pixelOffset = roomsClearedColTextPosition;

				Vector2 timePlayedHeaderAPosition = timePlayedHeaderA.pixelOffset;
				timePlayedHeaderAPosition.x = -242;
				timePlayedHeaderA.pixelOffset = timePlayedHeaderAPosition;
				Vector2 timePlayedHeaderBPosition = timePlayedHeaderB.pixelOffset;
				timePlayedHeaderBPosition.x = -242;
				timePlayedHeaderB.pixelOffset = timePlayedHeaderBPosition;
				Vector2 timePlayedColTextPosition = timePlayedColText.pixelOffset;
				timePlayedColTextPosition.x = -242;
				timePlayedColText.pixelOffset = timePlayedColTextPosition;

				Vector2 dateAchievedHeaderAPosition = dateAchievedHeaderA.pixelOffset;
				dateAchievedHeaderAPosition.x = 351;
				dateAchievedHeaderA.pixelOffset = dateAchievedHeaderAPosition;
				Vector2 dateAchievedHeaderBPosition = dateAchievedHeaderB.pixelOffset;
				dateAchievedHeaderBPosition.x = 351;
				dateAchievedHeaderB.pixelOffset = dateAchievedHeaderBPosition;
				Vector2 dateAchievedColTextPosition = dateAchievedColText.pixelOffset;
				dateAchievedColTextPosition.x = 351;
				dateAchievedColText.pixelOffset = dateAchievedColTextPosition;
			}
		}

		// Create new rows if required
		if ( highScoreRows.Count == 1 ) {
			int yValue = -171;
			for ( int i = 1; i <= numberOfRows; i++ ) {
				yValue += -30;
				HighScoreRow newHighScoreRow = (
					Instantiate( highScoreRows[0].gameObject ) as GameObject
				).GetComponent<HighScoreRow>();
				newHighScoreRow.transform.parent = rowsContainer.transform;
				newHighScoreRow.transform.localPosition = new Vector3( 0.5f, 0, 1300 );
				
				// i + 1 because rank 1 is the template itself.
				newHighScoreRow.rowNumber = i + 1;
				
				GUIText newText = newHighScoreRow.GetComponent<GUIText>();
				newText.text = newHighScoreRow.rowNumber.ToString() + ".";
				Vector2 pixelOffset = newHighScoreRow.GetComponent<GUIText>().pixelOffset;
				pixelOffset.y = yValue;
				newText.pixelOffset = pixelOffset;
				
				Vector2 newRoomsClearedPixelOffset = newHighScoreRow.roomsCleared.pixelOffset;
				newRoomsClearedPixelOffset.y = yValue;
				newHighScoreRow.roomsCleared.pixelOffset = newRoomsClearedPixelOffset;
				
				Vector2 newTimePlayedPixelOffset = newHighScoreRow.timePlayed.pixelOffset;
				newTimePlayedPixelOffset.y = yValue;
				newHighScoreRow.timePlayed.pixelOffset = newTimePlayedPixelOffset;
				
				Vector2 newsoulsAcquiredPixelOffset = newHighScoreRow.soulsAcquired.pixelOffset;
				newsoulsAcquiredPixelOffset.y = yValue;
				newHighScoreRow.soulsAcquired.pixelOffset = newsoulsAcquiredPixelOffset;
				
				Vector2 newkilledPixelOffset = newHighScoreRow.enemiesSlain.pixelOffset;
				newkilledPixelOffset.y = yValue;
				newHighScoreRow.enemiesSlain.pixelOffset = newkilledPixelOffset;
				
				Vector2 neweventsCompletedPixelOffset = newHighScoreRow.eventsCompleted.pixelOffset;
				neweventsCompletedPixelOffset.y = yValue;
				newHighScoreRow.eventsCompleted.pixelOffset = neweventsCompletedPixelOffset;
				
				Vector2 newpunishmentsActivatedPixelOffset = newHighScoreRow.punishmentsActivated.pixelOffset;
				newpunishmentsActivatedPixelOffset.y = yValue;
				newHighScoreRow.punishmentsActivated.pixelOffset = newpunishmentsActivatedPixelOffset;

				Vector2 newcoinsLeftoverPixelOffset = newHighScoreRow.coinsLeftover.pixelOffset;
				newcoinsLeftoverPixelOffset.y = yValue;
				newHighScoreRow.coinsLeftover.pixelOffset = newcoinsLeftoverPixelOffset;

				Vector2 newDateAchievedPixelOffset = newHighScoreRow.dateAchieved.pixelOffset;
				newDateAchievedPixelOffset.y = yValue;
				newHighScoreRow.dateAchieved.pixelOffset = newDateAchievedPixelOffset;
				
				highScoreRows.Add( newHighScoreRow );
			}
		}
		
		// Show Kitten Options
		currentKittenNumber = kittensSacrificed;
		// Builds the label, a left arrow, digits 0 to 9 and a right arrow in rich text. The
		// selected count is plain and every other digit is wrapped in kittensFadedColor. Digits
		// are separated by spaces, with none after 9.
		kittens.text = LanguageManager.GetString("HighScores_KittensSacrificed") + "  <color=" + Coin.fontColor + ">←</color>  ";
		for ( int i = 0; i <= 9; i++ ) {
			if ( i == kittensSacrificed )
				kittens.text += i;
			else
				kittens.text +=   "<color=" + kittensFadedColor + ">" + i + "</color>";
			if ( i < 9 )
				kittens.text += " ";
		}
		kittens.text                       +=  "  <color=" + Coin.fontColor + ">→</color>";
		
		// Storage is read at most once per count until ClearCache; platforms flagged by
		// ThisPlatform.StoresDataInDataClass read from the data class instead of disk.
		if ( !kittenNumbersLoadedFromDisk.Contains( currentKittenNumber ) ) {
			Debug.Log( "Loading kitten numbers from disk..." );
			DataLocation dataLocation = ( ThisPlatform.StoresDataInDataClass ) ? DataLocation.DataClass : DataLocation.Disk;
			highScoreLists[currentKittenNumber] = FileLoader.GetHighScoreList( currentKittenNumber, dataLocation );
			kittenNumbersLoadedFromDisk.Add( currentKittenNumber );
		}
		HighScoreList highScoreList = highScoreLists[currentKittenNumber];
		
		// Reset rows
		foreach ( HighScoreRow row in highScoreRows ) {
			row.GetComponent<GUIText>().color = Color.white;
		}
		
		HighScoreRow rowToUpdate = null;
		
		// Update highscore rows
		int rowNumber = 1;
		// rowNumber is the 1-based rank; the break at numberOfRows + 2, which is 11, caps the
		// table at ten entries however long the list is.
		foreach ( HighScore highScore in highScoreList.highScores ) {
			if ( rowNumber == numberOfRows + 2 )
				break;
			
			rowToUpdate = highScoreRows[rowNumber - 1];
			
			rowToUpdate.roomsCleared.text = highScore.roomsCleared.ToString();
			// Hours are unpadded while minutes and seconds are padded to two digits, so 1 hour, 2
			// minutes and 5 seconds reads 1:02:05.
			HoursMinsSecs hms = HoursMinsSecs.CreateFromFloat( (float)highScore.secondsPlayed );
			int hours = hms.hours;
			int mins = hms.mins;
			int secs = hms.secs;
			string minsString = mins.ToString();
			if ( minsString.Length == 1 )
				minsString = "0" + minsString;
			string secsString = secs.ToString();
			if ( secsString.Length == 1 )
				secsString = "0" + secsString;
			rowToUpdate.timePlayed.text = hours.ToString() + ":" + minsString + ":" + secsString;
			rowToUpdate.soulsAcquired.text = NumberHelper.NumberFormat( highScore.soulsAcquired );
			rowToUpdate.enemiesSlain.text = NumberHelper.NumberFormat( highScore.enemiesSlain );
			rowToUpdate.eventsCompleted.text = NumberHelper.NumberFormat( highScore.eventsCompleted );
			rowToUpdate.coinsLeftover.text = NumberHelper.NumberFormat( highScore.coinsLeftover );

			// Zero is written as "0"; other counts use plain ToString rather than the NumberHelper
			// formatting used for the columns above.
			rowToUpdate.punishmentsActivated.text = "0";
			if ( highScore.punishmentsActivated != 0 )
				rowToUpdate.punishmentsActivated.text = highScore.punishmentsActivated.ToString();
			
			string dayString; string monthString; string yearString;
			dayString = highScore.dateTime.Day.ToString();
			monthString = null;
			// Any month outside 1 to 12 gives an empty month name.
			switch ( highScore.dateTime.Month ) {
				case 1: monthString = LanguageManager.GetString("Date_Jan"); break;
				case 2: monthString = LanguageManager.GetString("Date_Feb"); break;
				case 3: monthString = LanguageManager.GetString("Date_Mar"); break;
				case 4: monthString = LanguageManager.GetString("Date_Apr"); break;
				case 5: monthString = LanguageManager.GetString("Date_May"); break;
				case 6: monthString = LanguageManager.GetString("Date_Jun"); break;
				case 7: monthString = LanguageManager.GetString("Date_Jul"); break;
				case 8: monthString = LanguageManager.GetString("Date_Aug"); break;
				case 9: monthString = LanguageManager.GetString("Date_Sep"); break;
				case 10: monthString = LanguageManager.GetString("Date_Oct"); break;
				case 11: monthString = LanguageManager.GetString("Date_Nov"); break;
				case 12: monthString = LanguageManager.GetString("Date_Dec"); break;
				default: monthString = ""; break;
			}
			yearString = highScore.dateTime.Year.ToString();

			// Substring(2, 2) keeps the last two digits of a four-digit year. Korean uses them
			// bare, other non-Japanese languages add an apostrophe in front, and Japanese keeps
			// all four digits.
			if ( LanguageManager.Global.currentLanguage != Language.Japanese ) {
				if ( LanguageManager.Global.currentLanguage == Language.Korean )
					yearString = yearString.Substring( 2, 2 );
				else
					yearString =  "'" + yearString.Substring( 2, 2 );		// Get last two letters of year, change to '11, '12, etc.
			}

			// Japanese and Korean show a numeric year, month and day with zero-padded month and
			// day, separated by hyphens and slashes respectively. Every other language shows the
			// day, the localised month abbreviation and the short year.
			if ( LanguageManager.Global.currentLanguage == Language.Japanese ) {
				string showMonth = highScore.dateTime.Month.ToString();
				if ( showMonth.Length == 1 )
					showMonth = "0" + showMonth;
				if ( dayString.Length == 1 )
					dayString = "0" + dayString;
				rowToUpdate.dateAchieved.text = yearString + "-" + showMonth + "-" + dayString;
			} else if ( LanguageManager.Global.currentLanguage == Language.Korean ) {
				string showMonth = highScore.dateTime.Month.ToString();
				if ( showMonth.Length == 1 )
					showMonth = "0" + showMonth;
				if ( dayString.Length == 1 )
					dayString = "0" + dayString;
				rowToUpdate.dateAchieved.text = yearString + "/" + showMonth + "/" + dayString;
			} else {
				rowToUpdate.dateAchieved.text = dayString + " " + monthString + " " + yearString;
			}

			Color highlightColorToSet = Color.clear;
			// A row is highlighted only when its rank equals rowToHighlight and the page shown is
			// for the same kitten count as the hero's own run. Paging to another count shows that
			// rank in white.
			if ( rowToHighlight > -1 && rowToHighlight == rowNumber && hero.kittensSacrificed == kittensSacrificed ) {
				highlightColorToSet = highlightColor;
			} else {
				highlightColorToSet = Color.white;
			}
			
			rowToUpdate.GetComponent<GUIText>().color = highlightColorToSet;
			rowToUpdate.roomsCleared.color = highlightColorToSet;
			rowToUpdate.timePlayed.color = highlightColorToSet;
			rowToUpdate.soulsAcquired.color = highlightColorToSet;
			rowToUpdate.enemiesSlain.color = highlightColorToSet;
			rowToUpdate.eventsCompleted.color = highlightColorToSet;
			rowToUpdate.punishmentsActivated.color = highlightColorToSet;
			rowToUpdate.coinsLeftover.color = highlightColorToSet;
			rowToUpdate.dateAchieved.color = highlightColorToSet;

			rowNumber ++;
		}
		
		// Clear the remaining boxes
		for ( int i = rowNumber; i <= numberOfRows + 1; i++ ) {
			rowToUpdate = highScoreRows[rowNumber - 1];
			
			rowToUpdate.roomsCleared.text = "";
			rowToUpdate.timePlayed.text = "";
			rowToUpdate.soulsAcquired.text = "";
			rowToUpdate.enemiesSlain.text = "";
			rowToUpdate.eventsCompleted.text = "";
			rowToUpdate.punishmentsActivated.text = "";
			rowToUpdate.coinsLeftover.text = "";
			rowToUpdate.dateAchieved.text = "";

			rowNumber ++;
		}

		// On compact screens rows 9 and 10 (indices 8 and 9) are hidden and the background height
		// goes from -473 to -418; these calls need the ten rows made above.
		bool fromFormerEndingNotificationIsActive = true;
		float backgroundHeight = -473;
		if ( showLastTwoRows ) {
			fromFormerEndingNotificationIsActive = false;
			backgroundHeight = -418;
		}
		highScoreRows[8].gameObject.SetActive( fromFormerEndingNotificationIsActive );
		highScoreRows[9].gameObject.SetActive( fromFormerEndingNotificationIsActive );

		Rect pixelInset3 = background.pixelInset;
		pixelInset3.height = backgroundHeight;
		background.pixelInset = pixelInset3;

		// UpdateCanvas must run after the background inset is set, since it copies the
		// background's screen rect.
		UpdateCanvas();
		hero.ui.HideCornerGUIs();
		this.gameObject.SetActive( true );

		// Pitch rises with the count: 0 kittens gives 0.9 and 9 gives 1.08.
		GetComponent<AudioSource>().pitch = 0.9f + ( kittensSacrificed * 0.02f );
		hero.ui.vm.PlaySoundEffect( GetComponent<AudioSource>() );
	}

	/// <summary>
	/// Copies the background GUITexture's screen rect onto the Canvas panel. Abs is taken because
	/// the inset height is negative. The anchored y is yMin minus that height, so yMin 100 and
	/// height 418 give -318.
	/// </summary>
	public void UpdateCanvas () {
		Rect backgroundGuiScreenRect = background.GetScreenRect();

		backgroundRectTransform.sizeDelta = new Vector2( Mathf.Abs( backgroundGuiScreenRect.width ), Mathf.Abs( backgroundGuiScreenRect.height ) );
		backgroundRectTransform.anchoredPosition = new Vector2( backgroundGuiScreenRect.xMin, backgroundGuiScreenRect.yMin - backgroundRectTransform.sizeDelta.y );

		canvasGroup.alpha = 1;
		
		canvas.gameObject.SetActive( true );
	}

	/// <summary>
	/// Runs every frame while the table is active. Closing is checked first and returns early, then
	/// paging right and left, then the number keys 0 to 9, which jump straight to a count.
	/// </summary>
	public void Update () {
		if ( hero == null ) {
			hero = Hero.GetHero();
		}

		// Determine mobile button input
		bool highScoreLeftDown = false;
		bool highScoreRightDown = false;
		// The on-screen mobile arrows count as paging input and also block closing in the same
		// frame.
		if ( hero.mobileButtonArea != null ) {
			highScoreLeftDown = hero.mobileButtonArea.highScoreLeftDown;
			highScoreRightDown = hero.mobileButtonArea.highScoreRightDown;
		}

		// On iOS, or on Android other than Fire TV, the two mobile button labels are set every
		// frame; with controller input the bound button names are appended.
		if ( GameObject.FindWithTag( "IS_IOS" ) != null || ( GameObject.FindWithTag( "IS_ANDROID" ) != null && GameObject.FindWithTag( "IS_AMAZON_FIRE_TV" ) == null ) ) {
			if ( hero.mobileInputType == MobileInputType.Touch ) {
				mobileButtonGUITexts[0].text = LanguageManager.GetString("Touchscreen_ReturnHome");
				mobileButtonGUITexts[1].text = LanguageManager.GetString("Touchscreen_QuickRestart");
			} else if ( hero.mobileInputType == MobileInputType.Controller ) {
				mobileButtonGUITexts[0].text = LanguageManager.GetString("Touchscreen_ReturnHome") + " (" + hero.input.jump.GetDisplayName( hero ) + ")";
				mobileButtonGUITexts[1].text = LanguageManager.GetString("Touchscreen_QuickRestart") + " (" + hero.input.interact.GetDisplayName( hero ) + ")";
			}
		}

		bool mouseClicked = false;
		mouseClicked = Input.GetKeyDown( KeyCode.Escape ) || Input.GetMouseButtonDown( 0 );
		// Closing is ignored while a YouHaveDied object exists or a mobile arrow is pressed.
		// Otherwise Escape, left click, Pause, GoBack or Confirm close the table after the frame's
		// input is reset through gameInfo.
		if ( GameObject.FindWithTag( "YouHaveDied" ) == null && !highScoreLeftDown && !highScoreRightDown ) {
			if ( mouseClicked || HeroInput.GetActionDown( MimAction.Pause, hero ) || HeroInput.GetActionDown( MimAction.GoBack, hero ) || HeroInput.GetActionDown( MimAction.Confirm, hero ) ) {
				hero.ui.gameInfo.ResetInputForThisFrame();

				// Restores normal speed even if ShowHighScores did not freeze time.
				TimeScaleHelper.SetTimeScale( 1 );
				hero.ui.prefabMaster.enabled = true;
				hero.ui.vm.PlaySoundEffect( hero.ui.editControlsCloseSound );

				hero.ui.ShowCornerGUIs();
				// Deactivating runs OnDisable, which restores the player indicators and hides the
				// canvas.
				this.gameObject.SetActive( false );
				return;
			}
		}

		// mouseClicked is reused here to hold the D or right-arrow key state.
		mouseClicked = Input.GetKeyDown( KeyCode.D ) || Input.GetKeyDown( KeyCode.RightArrow );
		if ( mouseClicked || HeroInput.GetActionDown( MimAction.MoveRight, hero ) || highScoreRightDown || hero.inputAxisHelper.dpadRight_getKeyDown ) {
			currentKittenNumber ++;
			// Wraps past 9 back to 0, and the left branch wraps 0 back to 9, keeping the index
			// valid for highScoreLists.
			if ( currentKittenNumber == 10 )
				currentKittenNumber = 0;
			ShowHighScores( currentKittenNumber, hero );
			return;
		}
		
		mouseClicked = Input.GetKeyDown( KeyCode.A ) || Input.GetKeyDown( KeyCode.LeftArrow );
		if ( mouseClicked || HeroInput.GetActionDown( MimAction.MoveLeft, hero ) || highScoreLeftDown || hero.inputAxisHelper.dpadLeft_getKeyDown ) {
			currentKittenNumber --;
			if ( currentKittenNumber == -1 )
				currentKittenNumber = 9;
			ShowHighScores( currentKittenNumber, hero );
			return;
		}
		
		if ( Input.GetKeyDown( KeyCode.Alpha0 ) ) {
			ShowHighScores( 0, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha1 ) ) {
			ShowHighScores( 1, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha2 ) ) {
			ShowHighScores( 2, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha3 ) ) {
			ShowHighScores( 3, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha4 ) ) {
			ShowHighScores( 4, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha5 ) ) {
			ShowHighScores( 5, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha6 ) ) {
			ShowHighScores( 6, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha7 ) ) {
			ShowHighScores( 7, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha8 ) ) {
			ShowHighScores( 8, hero );
		} else if ( Input.GetKeyDown( KeyCode.Alpha9 ) ) {
			ShowHighScores( 9, hero );
		}
	}
}
