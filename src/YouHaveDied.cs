/*
 * Runs the death screen as a phase machine driven by Update. Show prepares the screen and, after 2
 * seconds, moves to phase -1, which waits for a press. That press starts a chain of Invoke calls,
 * 0.2 s apart, that reveal each statistic while phase 0 fades in the background. The last call
 * saves the ranked score and sets phase 1. A press in phase 1 slides the high scores in (phase 2),
 * and a press in phase 3 optionally sets up a quick restart and then calls CreateNewGame.
 */
using UnityEngine;
using System;
using System.Text;

using UnityEngine.UI;

public class YouHaveDied : MonoBehaviour {
	public GUIText youHaveDiedTextComponent;
	public GUIText youHaveDiedTextComponentShadow;

	public GUIText enemiesSlain;
	public GUIText soulsAcquired;
	public GUIText roomsCleared;
	public GUIText timePlayed;
	public GUIText kittensSacrificed;
	public GUIText eventsCompleted;
	public GUIText punishmentsActivated;
	
	public AudioSource detailSound;
	public Hero hero;
	public MyUI ui;
	public GUITexture blackBackground;
	public SmoothStepHelper ssh;
	public HighScore score;
	public int phase = 0;
	public float youHaveDiedOrigY;
	public float highScoresGuiOrigY;
		
	public AudioSource quickRestartSound;
	
	/// <summary>
	/// On touch input, phase 3 ignores presses unless this flag or mobileDoQuickRestart is true.
	/// mobileDoQuickRestart also selects the quick restart path.
	/// </summary>
	public bool mobileDoReturnHome;
	
	public bool mobileDoQuickRestart;
	
	[Header("TapTap")]
	public Color taptapColor;
	public GUITexture backgroundTexture;
	
	/// <summary>
	/// Fills a fresh HighScore with every statistic in one step, using the same formulas as the
	/// staged reveal methods, but without touching the UI or saving.
	/// </summary>
	public void PopulateScoreQuickly()
	{
		this.score = new HighScore();
		this.score.dateTime = DateTime.Now;
		
		// Rooms cleared is the previous game's count plus the rooms created this run, minus 2,
		// floored at 0. For example, 0 + 5 - 2 gives 3, while 0 + 1 - 2 gives -1, which becomes 0.
		int roomsDestroyed = hero.levelCreator.roomsClearedInPreviousGame + hero.levelCreator.roomsCreated.Count - 2;
		if(roomsDestroyed < 0) { roomsDestroyed = 0; }
		this.score.roomsCleared = roomsDestroyed;
		
		this.score.soulsAcquired = hero.stats.soulsEarned;
		this.score.enemiesSlain = hero.stats.enemiesSlain;
		this.score.eventsCompleted = hero.eventsCompleted;
		
		// Time from spawn to death, plus the time carried over from a loaded saved game, rounded
		// down; for example, 100.7 + 20 gives 120.
		int timePlayed = Mathf.FloorToInt(hero.timeDied - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
		this.score.secondsPlayed = timePlayed;
		this.score.kittensSacrificed = hero.kittensSacrificed;
		this.score.punishmentsActivated = hero.ui.punisher.finalPunishments.activeCount;	
		this.score.coinsLeftover = hero.coins;
		
		this.score.tallowmereVersion = hero.levelCreator.versionChecker.thisVersion;
	}	
	
	public void Show()
	{
		// Update has no case for -2, so presses are ignored for the 2 seconds before
		// SetPhaseToNegative1 runs.
		phase = -2;
		hero = Hero.GetHero();	
		youHaveDiedTextComponent.text = LanguageManager.GetString("YouHaveDied_YouHaveDied");
		youHaveDiedTextComponentShadow.text = youHaveDiedTextComponent.text;
		
		StringBuilder restartTextSource;
		string interactKey = null;
		// Keyboard players see the raw key code name; every other input type gets the binding's
		// display name for this hero.
		if(hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
		{
			interactKey = hero.input.interact.keyboardKeyCode.ToString();	
		}else{
			interactKey = hero.input.interact.GetDisplayName (hero);
		}
		
		// Single-hero mobile games show the dedicated mobile restart control; all other games
		// build the text prompt for both the label and its shadow.
		if(hero.mobileButtonArea != null && hero.ui.gameInfo.heroes.Count < 2)
		{
			hero.ui.highScoresGUI.mobileQuickRestart.SetActive(true);
		}else{	
			hero.ui.highScoresGUI.quickRestart.gameObject.SetActive(true);
			restartTextSource = new StringBuilder();
			restartTextSource.Append(LanguageManager.GetString("YouHaveDied_PressKeyForQuickRestartOrAnythingElse"));
			// The main label wraps the key in a colour tag, while the shadow copy below gets the
			// bare key.
			restartTextSource.Replace("%KEY%", "<color=#"+Tutorial.blueColor+">"+interactKey+"</color>");
			restartTextSource.Replace("%NEWLINE%", "\n"); // New lines don't work in the Language Manager
			hero.ui.highScoresGUI.quickRestart.text = restartTextSource.ToString();
			
			restartTextSource = new StringBuilder();
			restartTextSource.Append(LanguageManager.GetString("YouHaveDied_PressKeyForQuickRestartOrAnythingElse"));
			restartTextSource.Replace("%KEY%", interactKey);
			restartTextSource.Replace("%NEWLINE%", "\n"); // New lines don't work in the Language Manager
			hero.ui.highScoresGUI.quickRestartShadow.text = restartTextSource.ToString();
		}
		
		// The saved run file is deleted only while the dev console's cheat lines are hidden; the
		// hero count is passed along.
		if(!hero.ui.devConsole.cheatLines.gameObject.activeSelf)
		{
			GameSaver.DeleteSavedGameFile(hero.ui.gameInfo.heroes.Count);
		}
		// An active challenge is written to disk as soon as the screen is shown.
		if(ChallengeManager.Get().currentChallenge.type != ChallengeType.None)
		{
			ChallengeManager.Get().SaveToDisk(hero);
		}
		
		hero.ui.combatLog.AddEntryWithTextures("<color=#f00000>" + LanguageManager.GetString("YouHaveDied_YouHaveDied") + "</color>", hero.ui.combatLog.skullTexture, null, null);
		hero.ui.combatLog.isLocked = true;
		hero.ui.prefabMaster.enabled = false;
		
		// The background starts fully transparent, and phase 0 fades it in.
		Color tempColor = blackBackground.color;
		tempColor.a = 0;
		blackBackground.color = tempColor;
		
		gameObject.SetActive(true);
		// A fresh score replaces any earlier one; the reveal methods fill it field by field after
		// this timestamp.
		this.score = new HighScore();
		this.score.dateTime = DateTime.Now;
		
		PlayerPrefsManager.SavePlayerPrefs();		
		GetComponent<YouHaveDied>().enabled = true;
		Invoke ("SetPhaseToNegative1", 2f);
	}
	
	public void SetPhaseToNegative1()
	{
		phase = -1;
	}
	
	/// <summary>
	/// Returns true on the frame any listed key, mapped action or the left mouse button goes down.
	/// Because Interact is in this list, one Interact press in phase 3 both ends the screen and
	/// chooses the quick restart.
	/// </summary>
	public bool PlayerPressedStart()
	{
		bool mouseDown = Input.GetMouseButtonDown(0);
		
		return	(Input.GetKeyDown(KeyCode.Escape) ||
				Input.GetKeyDown(KeyCode.Space) ||
				Input.GetKeyDown(Game.GetReturnKeyCode()) ||
		   		HeroInput.GetActionDown(MimAction.Interact, hero) ||
				HeroInput.GetActionDown(MimAction.Pause, hero) ||
				HeroInput.GetActionDown(MimAction.GoBack, hero) ||
				HeroInput.GetActionDown(MimAction.Confirm, hero) || 
				HeroInput.GetActionDown(MimAction.Jump, hero)) || mouseDown;
	}
	
	public void Update()
	{
		switch(phase)
		{			
			// Waits for the first press after Show. The reveal chain it starts takes 1.2 s (six
			// Invokes 0.2 s apart) and ends by setting phase 1.
			case -1: 
				if(PlayerPressedStart())
				{
					phase = 0;
					hero.ui.playerIndicatorsContainer.SetActive(false);
					ShowRoomsCleared();
				}
				break;
			
			// While the stats are being revealed, the background alpha eases from 0 up to
			// 0.38431373 along the 1.2 s ssh created by ShowRoomsCleared, which matches the length
			// of the reveal chain.
			case 0: 
				Color backgroundTempColor = blackBackground.color;
				backgroundTempColor.a = Mathf.SmoothStep(0f, 0.38431373f, ssh.GetPercentage());
				blackBackground.color = backgroundTempColor;
				break;
				
			case 1: 
				if(PlayerPressedStart())
				{
					youHaveDiedOrigY = transform.position.y;
					highScoresGuiOrigY = hero.ui.highScoresGUI.transform.position.y;
					// On screens 480 pixels high or less, the high scores slide to y = 0 instead
					// of their current height.
					if(UnityEngine.Screen.height <= 480) { highScoresGuiOrigY = 0; }
					
					// The high scores are parked far off-screen before the list is cleared and
					// rebuilt.
					Vector3 highScoresTempPosition = hero.ui.highScoresGUI.transform.position;
					highScoresTempPosition.y = -999;
					hero.ui.highScoresGUI.transform.position = highScoresTempPosition;
					hero.ui.highScoresGUI.ClearCache();
					hero.ui.highScoresGUI.ShowHighScores(hero.kittensSacrificed, hero);
					
					// When you press start, destroy any EliteHealthBars so they don't stay onscreen while looking at the high scores
					GameObject[] eliteHealthBars = GameObject.FindGameObjectsWithTag("EliteHealthBar");
					for(int i = 0; i < eliteHealthBars.Length; i++)
					{
						eliteHealthBars[i].SetActive(false);
					}

					// Calling Update right away runs phase 2 in this same frame, so the list jumps
					// from -999 to its slide start without ever being drawn off-screen.
					ssh = SmoothStepHelper.CreateWithDuration(1.5f);
					phase = 2; 
					Update();
				}
				break;
				
			case 2: 
				Vector3 position = transform.position;
				// Over 1.5 s the death text rises one unit, while the high scores rise from one
				// unit below their rest height up to it.
				position.y = Mathf.SmoothStep(youHaveDiedOrigY, youHaveDiedOrigY + 1, ssh.GetPercentage());
				transform.position = position;
				
				Vector3 highScoresPosition = hero.ui.highScoresGUI.transform.position;
				highScoresPosition.y = Mathf.SmoothStep(highScoresGuiOrigY - 1f, highScoresGuiOrigY, ssh.GetPercentage());
				hero.ui.highScoresGUI.transform.position = highScoresPosition;

					hero.ui.highScoresGUI.UpdateCanvas();

				// Phase 3 only begins waiting for the final press once the slide is done.
				if(ssh.IsDone()){ phase = 3; }
				break;
				
			case 3: 
				if(PlayerPressedStart()) 
				{
					Debug.Log ("PRESSED START");
					// On touch input, a press counts only when a mobile return-home or
					// quick-restart flag is set. Otherwise break leaves the switch without
					// starting a new game.
					if(hero.mobileButtonArea != null)	
					{
						if(hero.mobileInputType == MobileInputType.Touch)
						{
							if(mobileDoReturnHome || mobileDoQuickRestart)
							{
								// Allowed actions end here
							}else
							{
								break; // Disallowed action
							}
						}
					}
					
					// A quick restart is chosen by the Interact action on non-mobile or
					// mobile-controller input, or by the mobile quick-restart flag.
					if(((hero.mobileButtonArea == null || hero.mobileInputType == MobileInputType.Controller) && HeroInput.GetActionDown(MimAction.Interact, hero)) ||
					   (hero.mobileButtonArea != null && mobileDoQuickRestart))
					{
						GameObject q = new GameObject(); // Can't destroy progress on death.
						q.name = "QUICK_RESTART";
						q.tag = "QUICK_RESTART";
						// DontDestroyOnLoad keeps this object and its kitten count alive through
						// the level load.
						DontDestroyOnLoad(q);
						q.AddComponent<QuickRestart>().kittensToKill = hero.kittensSacrificed;
						hero.ui.vm.PlaySoundEffect(quickRestartSound);
					}else if(ChallengeManager.Get().currentChallenge.type != ChallengeType.None)
					{
						// Without a quick restart, an active challenge's manager object is
						// destroyed; a quick restart keeps it.
						Destroy(ChallengeManager.Get().gameObject);
					}
					// The component is disabled before CreateNewGame so later frames stop polling
					// for presses.
					GetComponent<YouHaveDied>().enabled = false;
					CreateNewGame();
				}
				break;
		}
	}
	
	/// <summary>
	/// Does nothing unless the level creator is idle. Switching its state to CreatingLevel turns
	/// repeat calls during this load into no-ops.
	/// </summary>
	public static void CreateNewGame()
	{
		Debug.Log ("CREATING NEW GAME?");
		LevelCreator levelCreator = LevelCreator.GetLevelCreator();
		if(levelCreator.state == LevelCreatorState.Idle)
		{
			Debug.Log ("IDLE!");
			Hero hero = Hero.GetHero();
			hero.ui.cameraContainer.enabled = false;
			
			// Undoes any pause by restoring normal time scale and unpausing audio.
			Time.timeScale = 1f;
			AudioListener.pause = false;
			
			Destroy(GameObject.FindGameObjectWithTag("LevelModifier"));
			
			levelCreator.state = LevelCreatorState.CreatingLevel;
			
			hero.ui.bigBlackScreenOverlay.ShowOverlay();
			
			// Commit all player prefs
			PlayerPrefsManager.SavePlayerPrefs();
			
			// High scores are submitted only for runs with no kittens sacrificed, only with a
			// mobile button area or steamManager present, and only when cheats are off and the
			// rooms-cleared formula is above 0.
			bool showHighScoresScreen = hero.kittensSacrificed == 0;

			if(showHighScoresScreen)
			{
				bool hasMobile = hero.mobileButtonArea != null;
				if(hasMobile || hero.ui.steamManager != null) // We're going to only post high scores when on mobile or Steam.
				{
					// ignore the high score if the player is cheating w/ the dev console or no rooms were cleared
					if( !hero.ui.devConsole.cheatLines.gameObject.activeSelf &&
					    hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 2 > 0 )
					{
						// The submitter lives on its own persistent object, so the submission can
						// outlast the level load.
						HighScoreSubmitter hsr = new GameObject().AddComponent<HighScoreSubmitter>();
						hsr.gameObject.name = "HighScoreSubmitter";
						DontDestroyOnLoad(hsr.gameObject);
						Debug.Log ("Telling submitter to submit");
						hsr.SubmitScore(hero);
					}
				}
			}
			
			// The new level loads only after the overlay's duration has passed.
			levelCreator.Invoke("LoadNewLevel", BigBlackScreenOverlay.duration);
		}
	}
	
	public void ShowRoomsCleared()
	{
		ssh = SmoothStepHelper.CreateWithDuration(1.2f);
		GetComponent<YouHaveDied>().enabled = true;
		
		// Uses the same rooms formula as PopulateScoreQuickly, clamped at 0.
		int roomsDestroyed = hero.levelCreator.roomsClearedInPreviousGame + hero.levelCreator.roomsCreated.Count - 2;
		if(roomsDestroyed < 0) { roomsDestroyed = 0; }
		score.roomsCleared = roomsDestroyed;
		
		roomsCleared.text = LanguageManager.GetString("YouHaveDied_RoomsCleared") + "  " + NumberHelper.NumberFormat(roomsDestroyed);
		roomsCleared.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		// Each reveal step records its statistic into score, shows its label, plays detailSound
		// and schedules the next step 0.2 s later.
		Invoke("ShowSoulsAcquired", 0.2f);
	}
	
	public void ShowSoulsAcquired()
	{
		score.soulsAcquired = hero.stats.soulsEarned;
		soulsAcquired.text = LanguageManager.GetString("YouHaveDied_SoulsAcquired") + "  " + NumberHelper.NumberFormat(hero.stats.soulsEarned);
		soulsAcquired.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		Invoke("ShowEnemiesSlain", 0.2f);
	}
	
	public void ShowEnemiesSlain()
	{
		score.enemiesSlain = hero.stats.enemiesSlain;
		enemiesSlain.text = LanguageManager.GetString("YouHaveDied_EnemiesSlain") + "  " + NumberHelper.NumberFormat(hero.stats.enemiesSlain);
		enemiesSlain.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		Invoke("ShowEventsCompleted", 0.2f);
	}
	
	public void ShowEventsCompleted()
	{
		eventsCompleted.text = LanguageManager.GetString("YouHaveDied_EventsCompleted") + "  " + NumberHelper.NumberFormat(hero.eventsCompleted);
		score.eventsCompleted = hero.eventsCompleted;
		eventsCompleted.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		Invoke("ShowTimePlayed", 0.2f);
	}
	
	public void ShowTimePlayed()
	{
		// For example, 125 s gives minutes = 2 and seconds = 5, shown with the plural minute and
		// second strings. Under 60 s, minutesText stays null, which concatenates as nothing and
		// leaves only the seconds.
		int totalSeconds = Mathf.FloorToInt(hero.timeDied - hero.timeSpawned + hero.timeElapsedFromPreviousSavedGame);
		Debug.Log ("Seconds played: " + totalSeconds);
		score.secondsPlayed = totalSeconds;
		int minutes = Mathf.FloorToInt(((float)totalSeconds / 60.0f));
		string minutesText = null;
		if(minutes > 0)
		{
			minutesText = NumberHelper.NumberFormat(minutes) + " " + 
				(minutes == 1 ? LanguageManager.GetString("YouHaveDied_Minute") + ", " : 
				                LanguageManager.GetString("YouHaveDied_Minutes") + ", ");
		}
		
		int seconds = totalSeconds - (minutes * 60);
		// Exactly 1 uses the singular string; 0 and every other value use the plural.
		string secondsText = seconds.ToString() + " " + (seconds == 1 ? LanguageManager.GetString("YouHaveDied_Second") : LanguageManager.GetString("YouHaveDied_Seconds"));
		
		timePlayed.text = LanguageManager.GetString("YouHaveDied_TimePlayed") + "  " + minutesText + secondsText;
		timePlayed.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		Invoke("ShowKittensSacrificed", 0.2f);
	}	
		
	public void ShowKittensSacrificed()
	{
		score.kittensSacrificed = hero.kittensSacrificed;
		// The kitten count is always shown against a fixed total of 9.
		kittensSacrificed.text = LanguageManager.GetString("YouHaveDied_KittensSacrificed") + "  " + hero.kittensSacrificed + " / 9";
		kittensSacrificed.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		Invoke("ShowPunishmentsActivated", 0.2f);
	}
	
	public void ShowPunishmentsActivated()
	{
		// Active final punishments are shown out of the full punishment list's count.
		punishmentsActivated.text = LanguageManager.GetString("YouHaveDied_PunishmentsActivated") + "  " + hero.ui.punisher.finalPunishments.activeCount + 
			" / " + hero.ui.punisher.punishments.Count;
		score.punishmentsActivated = hero.ui.punisher.finalPunishments.activeCount;
		punishmentsActivated.gameObject.SetActive(true);
		hero.ui.vm.PlaySoundEffect(detailSound);
		
		// Coins are recorded last, and the score is saved before phase 1 lets the next press
		// through.
		score.coinsLeftover = hero.coins;
		
		SaveScore();
		
		phase = 1;
	}
	
	public void SaveScore()
	{
		// Nothing is ranked or written while the dev console's cheat lines are shown.
		if(hero.ui.devConsole.cheatLines.gameObject.activeSelf) { return; }
				
		score.tallowmereVersion = hero.levelCreator.versionChecker.thisVersion;
		
		// Platforms that store data in the data class read the list from there; all others read it
		// from disk.
		DataLocation dataLocation = ThisPlatform.StoresDataInDataClass ? DataLocation.DataClass : DataLocation.Disk;
		HighScoreList tempHighScoreList = FileLoader.GetHighScoreList(score.kittensSacrificed, dataLocation);
		// The new score joins the loaded list, which is then drained into a fresh list in rank
		// order by repeatedly selecting the best remaining entry.
		tempHighScoreList.highScores.Add(score);
		HighScoreList highScoreList = new HighScoreList();
		highScoreList.kittensSacrificed = score.kittensSacrificed;
		
		HighScore tempScore = null;
		
		// Stops at 11 entries, so the stored list never exceeds 11 and lower scores are dropped.
		// For example, 11 old scores plus the new one keeps only the top 11.
		while(tempHighScoreList.highScores.Count > 0 && highScoreList.highScores.Count < 11)
		{
			//Find the highest score
			foreach(HighScore tempScore1 in tempHighScoreList.highScores)
			{
				// Ranks by more rooms cleared, then fewer seconds played, then more events
				// completed. The comparisons are strict, so among exact ties the earlier entry
				// wins, and the new score, added last, ranks below equal older ones.
				if(tempScore == null ||
				    (tempScore1.roomsCleared > tempScore.roomsCleared) ||
				    (tempScore1.roomsCleared == tempScore.roomsCleared && tempScore1.secondsPlayed < tempScore.secondsPlayed) ||
				    (tempScore1.roomsCleared == tempScore.roomsCleared && tempScore1.secondsPlayed == tempScore.secondsPlayed && tempScore1.eventsCompleted > tempScore.eventsCompleted)
				  )
				{
					tempScore = tempScore1;
				}
			}
			tempHighScoreList.highScores.Remove(tempScore);
			highScoreList.highScores.Add(tempScore);
			
			// rowToHighlight gets the new score's 1-based rank, but only if it is still -1 and the
			// score made the cut; for example, being picked third gives 3.
			if(tempScore == score && hero.ui.highScoresGUI.rowToHighlight == -1) 
			{
				hero.ui.highScoresGUI.rowToHighlight = highScoreList.highScores.Count;
			}
			
			// Reset so that the next pass starts its search from nothing.
			tempScore = null;
		}

		// Each kitten count gets its own file, named from that count; a failed save only logs a
		// warning.
		bool saved = SaveLoad.SaveFile(GameSaver.GetSavePath() + "/" + "HighScoreList_KittensSacrificed_" + score.kittensSacrificed.ToString() + "." + SaveLoad.FileExtension + ".tallowmere", highScoreList);
		if(!saved){
			Debug.LogWarning("Failed to save HighScoreList");
		}		
	}
}
