/*
 * Shows the player columns as an overlay with game time paused, and hides them once every hero has
 * a column and all columns are ready. ShowColumns sets timeScale to 0 and HideColumns restores it
 * to 1, so the two calls must be paired.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerColumnManager : MonoBehaviour {

	public Hero hero;
	public GameObject container;
	public List<PlayerColumn> columns = new List<PlayerColumn>();
	
	public void LateUpdate() {
		// If the counts differ, for example while a column has not yet registered, nothing is
		// hidden.
		if (hero.ui.gameInfo.heroes.Count == columns.Count) {
			bool allReady = true;
			foreach (PlayerColumn col in columns) {
				if (!col.isReady) {
					allReady = false;
					break;
				}
			}
			
			if (allReady) {
				HideColumns();
			}
		}
	}
	
	public void ShowColumns(Hero newHero) {
		hero = newHero;
		Time.timeScale = 0f;
		
		PlayerColumn theColumn = null;
		foreach (PlayerColumn col in columns) {
			// Every other column is marked ready, so only the hero who opened the overlay has to
			// confirm.
			col.SetReadyState(true, col.options[col.options.Count-1]);
		}
		theColumn = columns[hero.player.number-1];
		theColumn.SetReadyState(false, theColumn.options[theColumn.options.Count-1]);
		
		container.SetActive(true);
		gameObject.SetActive(true);
	}
	
	public void HideColumns() {
		Time.timeScale = 1f;
		container.SetActive(false);
		gameObject.SetActive(false);
	}
}
