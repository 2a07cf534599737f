/*
 * Starts the move to the next room when a hero enters a passage's trigger. It proceeds only if the
 * level creator is idle, every other hero also overlaps the trigger and the target room is not
 * emptied; then it marks the creator busy, fades to black and, after delays, either switches to a
 * prebuilt container through the sister passage or instantiates the next room's prefab. The
 * trigger stays off until the object is enabled again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PassageFadeToBlack : MonoBehaviour
{
	public void OnTriggerEnter2D(Collider2D coll)
	{
		this.ProcessTrigger(coll);
	}

	private void ProcessTrigger(Collider2D coll)
	{
		if (!coll.gameObject.CompareTag("Hero"))
		{
			return;
		}
		Hero component = coll.gameObject.GetComponent<Hero>();
		LevelCreator levelCreator = component.levelCreator;
		// Requiring Idle, and setting CreatingLevel below, stops a second trigger from starting
		// another transition.
		if (levelCreator.state != LevelCreatorState.Idle)
		{
			return;
		}
		bool flag = true;
		// With several heroes, each other hero's box must intersect this trigger's bounds; a lone
		// hero always passes.
		if (component.ui.gameInfo.heroes.Count > 1)
		{
			Bounds bounds = base.GetComponent<BoxCollider2D>().bounds;
			for (int i = 0; i < component.ui.gameInfo.heroes.Count; i++)
			{
				Hero hero = component.ui.gameInfo.heroes[i];
				if (component != hero && !bounds.Intersects(hero.GetComponent<BoxCollider2D>().bounds))
				{
					flag = false;
					break;
				}
			}
		}
		if (flag && this.passage.nextRoom.hasBeenEmptied)
		{
			flag = false;
			Debug.Log("This passage's room has been emptied and is inaccessible.");
		}
		if (!flag)
		{
			return;
		}
		levelCreator.state = LevelCreatorState.CreatingLevel;
		MyUI ui = component.ui;
		// A QUICK_RESTART-tagged object is destroyed in place of showing the black overlay.
		GameObject gameObject = GameObject.FindWithTag("QUICK_RESTART");
		if (gameObject != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			ui.bigBlackScreenOverlay.ShowOverlay();
		}
		if (this.passage.nextLevelContainer != null)
		{
			levelCreator.containerToEnable = this.passage.nextLevelContainer;
			levelCreator.passageHeroIsEntering = this.passage.sisterPassage;
			levelCreator.waypointHeroIsEntering = null;
			// Every hero's soulPassagePoint becomes the sister passage's soul point, where
			// RepositionActiveSouls moves souls.
			foreach (Hero hero2 in component.ui.gameInfo.heroes)
			{
				hero2.soulPassagePoint = levelCreator.passageHeroIsEntering.fadeToBlack.soulPoint;
			}
			// Waits the overlay duration plus the creation delay; Invoke names must match these
			// methods.
			base.Invoke("SwitchLevel", BigBlackScreenOverlay.duration + LevelCreator.creationDelay);
		}
		else
		{
			levelCreator.containerToEnable = null;
			PrefabMaster prefabMaster = component.ui.prefabMaster;
			GameObject original = null;
			switch (this.passage.nextRoom.prefab)
			{
			case LevelCreatorRoomPrefab.Encampment:
				original = prefabMaster.encampmentRoom;
				break;
			case LevelCreatorRoomPrefab.Forest:
				original = prefabMaster.forestRoom;
				break;
			case LevelCreatorRoomPrefab.HydraLair:
				original = prefabMaster.hydraLairRoom;
				break;
			case LevelCreatorRoomPrefab.CTF:
				original = prefabMaster.ctfRoom;
				break;
			case LevelCreatorRoomPrefab.JazzaLair:
				original = prefabMaster.jazzaRoom;
				break;
			case LevelCreatorRoomPrefab.KidnappingRoom:
				original = prefabMaster.kidnappingRoom.gameObject;
				break;
			case LevelCreatorRoomPrefab.KidnappingBoss:
				original = prefabMaster.kidnappingBossRoom.gameObject;
				break;
			case LevelCreatorRoomPrefab.ScreenShotSaturday:
				original = prefabMaster.screenShotSaturdayRoom.gameObject;
				break;
			case LevelCreatorRoomPrefab.AttackOfTheZaeries:
				original = prefabMaster.attackOfTheZaeriesRoom.gameObject;
				break;
			case LevelCreatorRoomPrefab.TimeFlux:
				original = prefabMaster.timeFluxRoom.gameObject;
				break;
			case LevelCreatorRoomPrefab.Vials:
				original = prefabMaster.vialsRoom.gameObject;
				break;
			}
			LevelCreatorRoom component2 = UnityEngine.Object.Instantiate<GameObject>(original).GetComponent<LevelCreatorRoom>();
			component2.transform.parent = levelCreator.transform;
			levelCreator.roomToCreate = component2;
			// Room number counts rooms made this run plus those cleared before; each listed number
			// levels enemy stats once, since it is removed when reached.
			int num = levelCreator.roomsCreated.Count + levelCreator.roomsClearedInPreviousGame;
			if (levelCreator.roomNumbersToLevelUpEnemyStats.Contains(num))
			{
				levelCreator.roomNumbersToLevelUpEnemyStats.Remove(num);
				levelCreator.LevelUpEnemyStats();
			}
			// The announcement shows 0.1 s after the fade and pushes the room load back 2.6 s to
			// leave time for it.
			if (levelCreator.needToSayThatEnemiesAreStronger)
			{
				levelCreator.needToSayThatEnemiesAreStronger = false;
				base.Invoke("ShowIntermission", BigBlackScreenOverlay.duration + 0.1f);
				base.Invoke("LoadNewLevel", 2.6f + BigBlackScreenOverlay.duration + LevelCreator.creationDelay);
			}
			else
			{
				base.Invoke("LoadNewLevel", BigBlackScreenOverlay.duration + LevelCreator.creationDelay);
			}
		}
		base.GetComponent<BoxCollider2D>().enabled = false;
	}

	public void ShowIntermission()
	{
		Hero.GetHero().ui.intermissionText.ShowText("Your enemies grow stronger...");
	}

	public void LoadNewLevel()
	{
		Hero.GetHero().levelCreator.CreateNewLevel();
	}

	public void SwitchLevel()
	{
		Hero.GetHero().levelCreator.SwitchLevel();
	}

	/// <summary>
	/// Re-enables the trigger turned off after use and shows the locked block when the target room
	/// is emptied; the checks tolerate a missing passage or room.
	/// </summary>
	public void OnEnable()
	{
		base.GetComponent<BoxCollider2D>().enabled = true;
		if (this.passage && this.passage.nextRoom && this.passage.nextRoom.hasBeenEmptied)
		{
			this.lockedBlockCantGoBack.SetActive(true);
		}
	}

	public GameObject lockedBlockCantGoBack;

	public LevelCreatorPassage passage;

	public GameObject soulPoint;
}
