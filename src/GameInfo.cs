/*
 * Holds per-session player data: the mode, the heroes, and names, input types and joystick
 * bindings kept as parallel lists indexed by player. A static global is set in Awake. It also runs
 * the health-on-kill passive for every hero and reports whether anyone is injured.
 * inputWasResetThisFrame is raised by ResetInputForThisFrame and stays true until this object's
 * next Update, so readers treat it as a same-frame signal.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Text;

public class GameInfo : MonoBehaviour {

	public GameMode gameMode;

	public List<Hero> heroes = new List<Hero>();

	public List<string> playerNames = new List<string>();
	[SerializeField]
	private List<LocalCoopSetupInputType> playerInputTypes = new List<LocalCoopSetupInputType>();
	public List<LocalCoopSetupInputType> PlayerInputTypes {
		get {
			return playerInputTypes;
		}
		set {
			playerInputTypes = value;
		}
	}
	public List<LocalCoopSetupJoystickKeycodes> playerJoystickKeycodes = new List<LocalCoopSetupJoystickKeycodes>();

	public int totalPlayers;

	public List<WiiUControllerType> wiiUControllerTypes = new List<WiiUControllerType>();

	public List<int> wiiUClassicControllerIndexes = new List<int>();
	public List<int> wiiUProControllerIndexes = new List<int>();

	/// <summary>
	/// Finds a root object named NewGameInfo by path. Returns false when it is absent or set to
	/// another mode.
	/// </summary>
	public static bool NewGameInfoIsLocalCoop {
		get {
			GameObject newGameInfo = GameObject.Find("/NewGameInfo");
			if (newGameInfo && newGameInfo.GetComponent<GameInfo>().gameMode == GameMode.LocalCoop) {
				return true;
			}
			return false;
		}
	}

	public List<string> roomSequencesCompleted = new List<string>();
	
	public bool inputWasResetThisFrame;

	public static GameInfo global;

	public void Awake () {
		global = this;
	}

	public void Update () {
		inputWasResetThisFrame = false;
	}

	public void ResetInputForThisFrame () {
		Input.ResetInputAxes();
		inputWasResetThisFrame = true;
		// Needs at least one hero, and only the first hero's weapon wheel press is cleared.
		heroes[0].ui.weaponWheel.hasPressedDownToOpen = false;
	}

	public void ExecuteHealthOnKillForAllHeroes () {
		// The whole pass is skipped during the OneHundredHealthChallenge. Otherwise only living
		// heroes below max health are considered.
		if (ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge) {
			foreach (Hero player in heroes) {
				if (player.health > 0 && player.health < player.maxHealth) {
					// The heal is the base passive plus the gear bonus. A total of zero or less
					// logs nothing and heals nothing.
					int healthOnKill = player.passives.healthOnKill + player.passives.gear_healthOnKill;
					if (healthOnKill > 0) {
						StringBuilder newCombatLogEntry = new StringBuilder();
						newCombatLogEntry.Append(LanguageManager.GetString("HealthOnKill_PassiveLetYouRecoverHealth"));
						// Placeholder tokens in the localized string are swapped for color tags
						// and the heal amount before it is logged.
						newCombatLogEntry.Replace("%COLOR_A%", "<color=" + Heart.fontColor + ">");
						newCombatLogEntry.Replace("%COLOR_OFF%", "</color>");
						newCombatLogEntry.Replace("%COLOR_B%", "<color=" + Heart.healingFontColor + ">");
						newCombatLogEntry.Replace("%NUMBER%", healthOnKill.ToString());
						player.ui.combatLog.AddEntryWithTextures(newCombatLogEntry.ToString(), player.ui.combatLog.heartTexture, player.ui.combatLog.plusTexture, player.ui.combatLog.heartTexture);
						player.stats.healthRecovered += healthOnKill;
						player.health += healthOnKill;
						player.heartSparkles.Emit(20);
						// Deactivating and then reactivating the gradient re-triggers its enable
						// handling on every heal.
						player.heartGradient.gameObject.SetActive(false);
						player.heartGradient.gameObject.SetActive(true);
						FloatingText.CreateFloatingText(player.transform.position, "+" + healthOnKill + " " + LanguageManager.GetString("Passive_Health"), FloatingText.HeartColor, FloatingText.HealthReceivedFontSize, player);
						player.ui.vm.PlaySoundEffect(player.healthOnKillSound);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true at the first hero below max health, and false for an empty list.
	/// </summary>
	public bool SomeoneIsInjured () {
		bool someoneIsInjured = false;
		foreach (Hero hero in heroes) {
			if (hero.health < hero.maxHealth) {
				someoneIsInjured = true;
				break;
			}
		}
		return someoneIsInjured;
	}
}
