/*
 * Describes one generated room and builds its floor layout: CreateFloorVectors fills floorVectors
 * with grid cells by roomType, and SetSpawnableVectors keeps the cells with no floor directly
 * beneath. On Start it saves the game when some hero is alive and the previous room in the level
 * creator's list is one of a set of special rooms, recording that room's sequence name. Update
 * fades out the oldest decals beyond the level creator's limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelCreatorRoom : MonoBehaviour
{
	public void Awake()
	{
		if (this.possibleMusicClips.Count > 0)
		{
			base.GetComponent<AudioSource>().clip = this.possibleMusicClips[UnityEngine.Random.Range(0, this.possibleMusicClips.Count)];
		}
	}

	/// <summary>
	/// Moves each Soul-tagged object that has a LevelUpStatueSoul or Soul component onto the first
	/// hero's soulPassagePoint; tagged objects with neither component stay where they are.
	/// </summary>
	public void RepositionActiveSouls()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("Soul");
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].GetComponent<LevelUpStatueSoul>() != null || array[i].GetComponent<Soul>() != null)
			{
				array[i].transform.position = GameInfo.global.heroes[0].soulPassagePoint.transform.position;
			}
		}
	}

	/// <summary>
	/// Saves only if at least one hero has health above zero and is alive; otherwise it logs and
	/// returns before reading the room list.
	/// </summary>
	public void Start()
	{
		bool flag = false;
		foreach (Hero hero in GameInfo.global.heroes)
		{
			if (hero.health > 0 && hero.isAlive)
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			Debug.Log("Not saving game because no heroes are alive.");
			return;
		}
		LevelCreator levelCreator = GameInfo.global.heroes[0].levelCreator;
		// The entry at Count - 2 is the room created before the newest one; with one or no rooms
		// created nothing is saved. Finale and Forest map to no sequence name, so they save
		// without adding one.
		if (levelCreator.roomsCreated.Count > 1)
		{
			LevelCreatorRoom levelCreatorRoom = levelCreator.roomsCreated[levelCreator.roomsCreated.Count - 2];
			if (levelCreatorRoom.prefab == LevelCreatorRoomPrefab.HydraLair || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.CTF || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.JazzaLair || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.KidnappingBoss || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.ScreenShotSaturday || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.AttackOfTheZaeries || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.TimeFlux || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.Vials || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.TreasureShop || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.Finale || levelCreatorRoom.prefab == LevelCreatorRoomPrefab.Forest)
			{
				string text = "";
				switch (levelCreatorRoom.prefab)
				{
				case LevelCreatorRoomPrefab.HydraLair:
					text = "HydraRoomSequence";
					break;
				case LevelCreatorRoomPrefab.CTF:
					text = "CTFRoomSequence";
					break;
				case LevelCreatorRoomPrefab.JazzaLair:
					text = "JazzaRoomSequence";
					break;
				case LevelCreatorRoomPrefab.KidnappingBoss:
					text = "KidnappingRoomSequence";
					break;
				case LevelCreatorRoomPrefab.ScreenShotSaturday:
					text = "SSSRoomSequence";
					break;
				case LevelCreatorRoomPrefab.AttackOfTheZaeries:
					text = "ZaerieRoomSequence";
					break;
				case LevelCreatorRoomPrefab.TimeFlux:
					text = "TimeFluxRoomSequence";
					break;
				case LevelCreatorRoomPrefab.Vials:
					text = "VialsRoomSequence";
					break;
				case LevelCreatorRoomPrefab.TreasureShop:
					text = "TreasureShopRoomSequence";
					break;
				}
				if (text != "")
				{
					GameInfo.global.roomSequencesCompleted.Add(text);
				}
				GameSaver.global.SaveGame();
			}
		}
	}

	/// <summary>
	/// Trims decals oldest first, from index 0, until the count is within the first hero's
	/// decalLimit, fading each one out; e.g. a limit of 20 with 23 decals fades the three oldest in
	/// one frame.
	/// </summary>
	public void Update()
	{
		if (GameInfo.global.heroes.Count > 0)
		{
			while (this.decals.Count > GameInfo.global.heroes[0].levelCreator.decalLimit)
			{
				Decal decal = this.decals[0];
				this.decals.RemoveAt(0);
				decal.FadeOut();
			}
		}
	}

	public void AddArcherToHiddenArchersList(Archer newArcher)
	{
		if (!this.hiddenArchers.Contains(newArcher))
		{
			this.hiddenArchers.Add(newArcher);
		}
	}

	/// <summary>
	/// Runs only while maxFeelers is 0, so a chosen value stays: 2 with a 25% chance, otherwise 1.
	/// </summary>
	public void SetMaxFeelers()
	{
		if (this.maxFeelers == 0)
		{
			if (UnityEngine.Random.Range(0f, 1f) <= 0.25f)
			{
				this.maxFeelers = 2;
				return;
			}
			this.maxFeelers = 1;
		}
	}

	public void CreateFloorVectors()
	{
		int num = 1;
		switch (this.roomType)
		{
		case LevelCreatorRoomType.PoisonTest:
			// PoisonTest: a fixed 4 by 3 block of cells; only its bottom row, y = 0, becomes
			// spawnable.
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					this.floorVectors.Add(new Vector2((float)i, (float)j));
				}
			}
			this.SetSpawnableVectors();
			this.hasBeenCreated = true;
			break;
		case LevelCreatorRoomType.HomeTown:
			this.floorVectors.Add(new Vector2(0f, 0f));
			this.floorVectors.Add(new Vector2(-3f, 0f));
			this.SetSpawnableVectors();
			this.hasBeenCreated = true;
			break;
		case LevelCreatorRoomType.DrunkenWalk:
		{
			Vector2 vector = Vector2.zero;
			this.floorVectors.Add(vector);
			if (this.allowShrines && ShrineManager.Global.allowShrines)
			{
				// Rolls for up to two shrines: the first with chance 0.3, the second, once one
				// exists, with 0.3 * 0.25 = 0.075; a failed roll ends the loop, and the dev
				// console's forceShrines adds both.
				int num2 = 0;
				bool forceShrines = GameInfo.global.heroes[0].ui.devConsole.forceShrines;
				bool flag = true;
				while (flag)
				{
					float num3 = 0.3f;
					float num4 = num3 * 0.25f;
					float num5 = (float)((num2 == 0) ? 1 : 0) * num3;
					float num6 = (float)((num2 == 0) ? 0 : 1) * num4;
					if (UnityEngine.Random.Range(0f, 1f) <= num5 + num6 || forceShrines)
					{
						num2++;
						this.requiredObjects.Add((GameObject)Resources.Load("Prefabs/Shrine"));
						if (num2 == 2)
						{
							flag = false;
						}
					}
					else
					{
						flag = false;
					}
				}
			}
			// Target count of spawnable cells: required objects plus monstersToSpawn.y plus one,
			// rounded; e.g. 2 shrines and y = 5 give 8.
			int num7 = Mathf.RoundToInt((float)this.requiredObjects.Count + this.monstersToSpawn.y + (float)num);
			int num8 = 0;
			// Each pass takes random unit steps from wherever the last step ended, counting only
			// steps onto new cells, until num7 new cells are added, then recomputes spawnable
			// cells; passes repeat while fewer than num7 are spawnable.
			while (this.spawnableVectors.Count < num7)
			{
				num8 = 0;
				while (num8 < num7)
				{
					Vector2 vector2 = Vector2.zero;
					int num9 = UnityEngine.Random.Range(0, 4);
					if (num9 == 0)
					{
						vector2 = new Vector2(0f, 1f);
					}
					else if (num9 == 1)
					{
						vector2 = new Vector2(1f, 0f);
					}
					else if (num9 == 2)
					{
						vector2 = new Vector2(0f, -1f);
					}
					else if (num9 == 3)
					{
						vector2 = new Vector2(-1f, 0f);
					}
					vector += vector2;
					if (!this.floorVectors.Contains(vector))
					{
						this.floorVectors.Add(vector);
						// CTF rooms also add the cell above each new cell; those extra cells do
						// not count toward num8.
						if (this.prefab == LevelCreatorRoomPrefab.CTF && !this.floorVectors.Contains(vector + new Vector2(0f, 1f)))
						{
							this.floorVectors.Add(vector + new Vector2(0f, 1f));
						}
						num8++;
					}
				}
				this.SetSpawnableVectors();
			}
			this.hasBeenCreated = true;
			break;
		}
		}
	}

	/// <summary>
	/// Rebuilds spawnableVectors from scratch: a floor cell qualifies when the cell at y - 1 is not
	/// floor, so it lies on the room's lower edge; e.g. cells (0,0) and (0,1) yield only (0,0).
	/// </summary>
	public void SetSpawnableVectors()
	{
		this.spawnableVectors.Clear();
		for (int i = 0; i < this.floorVectors.Count; i++)
		{
			Vector2 item = this.floorVectors[i];
			if (!this.floorVectors.Contains(item + new Vector2(0f, -1f)))
			{
				this.spawnableVectors.Add(item);
			}
		}
	}

	public List<Decal> decals = new List<Decal>();

	public List<GameObject> requiredObjects = new List<GameObject>();

	public bool hasBeenEmptied;

	public LevelCreatorRoomPrefab prefab;

	public string roomName;

	public LevelCreatorRoomType roomType;

	public List<Vector2> floorVectors = new List<Vector2>();

	public List<Vector2> wallVectors = new List<Vector2>();

	public List<Vector2> spawnableVectors = new List<Vector2>();

	public Color subtitleTextColor;

	public Color subtitleBackgroundColor;

	public Vector2 monstersToSpawn;

	public List<AudioClip> introSpeechClips = new List<AudioClip>();

	public List<LevelCreatorPassage> passages = new List<LevelCreatorPassage>();

	public bool spawnTraps;

	public bool hasBeenCreated;

	public AudioSource speechSource;

	public List<AudioClip> possibleMusicClips = new List<AudioClip>();

	public bool hasAWaypoint;

	public int floorNumber;

	public bool giveSmallKeyToRandomMonster;

	public bool containsATreasureChest;

	public int maxFeelers;

	public int feelerCount;

	[Header("Hidden Archers")]
	public List<Archer> hiddenArchers = new List<Archer>();

	[Header("Allow Shrines?")]
	public bool allowShrines;
}
