/*
 * At scene start, copies the pending NewGameInfo into the UI's GameInfo and, in local co-op,
 * builds the extra players. The existing /Hero becomes player one. Each further player is a
 * spawned hero prefab with its own number, input device, name, cloned HUD and player indicator.
 * Every per-player list in NewGameInfo, and playerIndicators, must hold at least totalPlayers
 * entries.
 */
using UnityEngine;

public class GameModeInitialiser : MonoBehaviour {

	public void Start () {
		MyUI ui = GameObject.FindWithTag("UI").GetComponent<MyUI>();
		GameObject newGameInfo = GameObject.Find("/NewGameInfo");
		if (newGameInfo != null) {
			// Keeps NewGameInfo across scene loads so its data stays available.
			DontDestroyOnLoad(newGameInfo);
			GameInfo newInfo = newGameInfo.GetComponent<GameInfo>();
			ui.gameInfo.gameMode = newInfo.gameMode;
			Hero firstHero = GameObject.Find("/Hero").GetComponent<Hero>();
			if (ui.gameInfo.gameMode == GameMode.LocalCoop) {
				ui.singleplayerHUD.SetActive(false);
				ui.playerHudManager.gameObject.SetActive(true);
				firstHero.player.displayName = newInfo.playerNames[0];
				firstHero.multiplayerGlow.gameObject.SetActive(true);
				PlayerHud playerOneHUD = ui.playerHudManager.huds[0];
				playerOneHUD.Init(firstHero);
				firstHero.inputDevice = newInfo.playerJoystickKeycodes[0].inputDevice;
				ui.gameInfo.playerNames.Add(newInfo.playerNames[0]);
				
				ui.playerIndicators[0].SetName(firstHero.player.displayName);
				
				// Player one's entries go in first so that index 0 of each list matches hero one;
				// the loop then appends the rest in player order.
				ui.gameInfo.PlayerInputTypes.Clear();
				ui.gameInfo.PlayerInputTypes.Add(newInfo.PlayerInputTypes[0]);
				ui.gameInfo.playerJoystickKeycodes.Add(newInfo.playerJoystickKeycodes[0]);
				ui.playerIndicators[0].Init(firstHero);
				for (int i = 1; i < newInfo.totalPlayers; i++) {
					ui.gameInfo.playerNames.Add(newInfo.playerNames[i]);
					ui.gameInfo.PlayerInputTypes.Add(newInfo.PlayerInputTypes[i]);
					ui.gameInfo.playerJoystickKeycodes.Add(newInfo.playerJoystickKeycodes[i]);
					// Player i spawns i units to the right of hero one, so player 3 is at x + 2.
					Hero otherPlayer = ((GameObject)Instantiate(ui.prefabMaster.hero, firstHero.transform.position + (Vector3)new Vector2(i, 0), firstHero.transform.rotation)).GetComponent<Hero>();
					otherPlayer.thisHero = otherPlayer;
					otherPlayer.player.number = i + 1;
					otherPlayer.input.Init(otherPlayer, false);
					otherPlayer.inputDevice = newInfo.playerJoystickKeycodes[i].inputDevice;
					otherPlayer.multiplayerGlow.gameObject.SetActive(true);
					otherPlayer.gameObject.name = "Hero" + otherPlayer.player.number;
					otherPlayer.player.displayName = newInfo.playerNames[i];
					ui.playerIndicators[i].SetName(otherPlayer.player.displayName);
					// Only the first hero keeps its AudioListener enabled, since Unity expects a
					// single active listener.
					otherPlayer.GetComponent<AudioListener>().enabled = false;
					// Each HUD is a clone of player one's HUD under the same parent, so
					// UpdateHudPositions after the loop can lay all of them out.
					PlayerHud hud = ((GameObject)GameObject.Instantiate(ui.playerHudManager.huds[0].gameObject)).GetComponent<PlayerHud>();
					hud.transform.parent = playerOneHUD.transform.parent;
					hud.Init(otherPlayer);
					hud.interactionText.UpdateButtonMaterial(otherPlayer);
					ui.playerIndicators[i].Init(otherPlayer);
				}
				ui.playerHudManager.UpdateHudPositions();
				// One player column is created for each hero registered in the UI's GameInfo.
				foreach (Hero hero in ui.gameInfo.heroes) {
					((GameObject)GameObject.Instantiate(ui.prefabMaster.playerColumn)).GetComponent<PlayerColumn>().Init(hero);
				}
				ui.playerColumnManager.hero = firstHero;
			}
		}
	}
}	
