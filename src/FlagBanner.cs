/*
 * A carried flag that sways in place, becomes a held item when equipped, and drops back into the
 * level when unequipped. Init records two tilts of the flag sprite, and Update eases between them,
 * swapping the ends each cycle so the flag rocks back and forth. EquipInit and UnequipInit switch
 * between the held setup and the ground setup by changing the rigidbody, collider, layer and
 * sorting layer. The first equip also calls RespawnMobs, which spawns monsters at the level's gib
 * containers. Both setups rely on hero being set, either by Init or by ResetHeroArmPositions'
 * fallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FlagBanner : Weapon2
{
	/// <summary>
	/// Re-equips the item the hero held before picking up the flag, if that object still exists.
	/// Otherwise it equips the first inventory item and then the last one, both with a false second
	/// argument.
	/// </summary>
	public void DropFlag(Hero newHero)
	{
		if (newHero.inventoryItemHeldBeforePickingUpFlag != null && newHero.inventoryItemHeldBeforePickingUpFlag.gameObject != null)
		{
			newHero.inventory.Equip(newHero.inventoryItemHeldBeforePickingUpFlag.gameObject, true);
			return;
		}
		newHero.inventory.Equip(newHero.inventory.items[0].gameObject, false);
		newHero.inventory.Equip(newHero.inventory.items[newHero.inventory.items.Count - 1].gameObject, false);
	}

	/// <summary>
	/// Builds the two sway ends by writing x tilts of -2.5 and +2.5 degrees through the euler
	/// angles and reading back each local rotation. This leaves the sprite at the +2.5 end, which
	/// is qB.
	/// </summary>
	public override void Init(Hero newHero)
	{
		base.gameObject.name = LanguageManager.GetString("Weapon_Flag_10");
		this.hero = newHero;
		Vector3 tiltA = this.flagSpriteRenderer.transform.localEulerAngles;
		tiltA.x = -2.5f;
		this.flagSpriteRenderer.transform.localEulerAngles = tiltA;
		this.qA = this.flagSpriteRenderer.transform.localRotation;
		Vector3 tiltB = this.flagSpriteRenderer.transform.localEulerAngles;
		tiltB.x = 2.5f;
		this.flagSpriteRenderer.transform.localEulerAngles = tiltB;
		this.qB = this.flagSpriteRenderer.transform.localRotation;
		this.SetSSH();
		base.gameObject.SetActive(true);
	}

	public void Update()
	{
		// SmoothStep eases the start and end of each swing, so the flag slows down at both tilts
		// instead of reversing sharply.
		this.flagSpriteRenderer.transform.localRotation = Quaternion.Lerp(this.qA, this.qB, Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage()));
		// When a swing ends, qA and qB are swapped and a new timer is started. The next swing then
		// runs back from where this one stopped, with no jump.
		if (Time.time >= this.ssh.endTime)
		{
			Quaternion nextA = this.qB;
			Quaternion nextB = this.qA;
			this.qA = nextA;
			this.qB = nextB;
			this.SetSSH();
		}
	}

	public void LateUpdate()
	{
		// Only acts while the banner is on layer 19, the layer EquipInit sets, and while time is
		// not paused. It pins the banner to the stored localPosition after the frame's animation
		// has run.
		if (base.gameObject.layer == 19 && Time.timeScale > 0f)
		{
			base.transform.localPosition = this.localPosition;
		}
	}

	public void SetSSH()
	{
		// Each swing lasts a random 1.8 to 2.2 seconds, so several banners do not sway in step.
		this.ssh = SmoothStepHelper.CreateWithDuration(UnityEngine.Random.Range(1.8f, 2.2f));
	}

	public static GameObject GetRandomMonsterPrefabFromLevelCreator(LevelCreator lc)
	{
		return lc.GetRandomMonsterPrefab();
	}

	public static void RespawnMobs(Hero hero)
	{
		LevelCreator levelCreator = hero.levelCreator;
		Component[] spawnPoints;
		// Spawn points are the gib containers of the current level. Which container type is
		// searched depends on the blood setting.
		if (SettingsManager.Global.savedSettings.allowBlood)
		{
			spawnPoints = levelCreator.currentLevelContainer.transform.GetComponentsInChildren(typeof(GibContainer));
		}
		else
		{
			spawnPoints = levelCreator.currentLevelContainer.transform.GetComponentsInChildren(typeof(FakeGibContainer));
		}
		MyUI ui = hero.ui;
		int spawnedCount = 0;
		// Unless the dev console sets a positive count, the cap is rooms created plus rooms
		// cleared in the previous game, minus one. For example, 5 rooms and 2 previous clears give
		// a cap of 6.
		int maxToSpawn = (hero.ui.devConsole.monstersToSpawn <= 0) ? (hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame - 1) : hero.ui.devConsole.monstersToSpawn;
		foreach (Component spawnPoint in spawnPoints)
		{
			GameObject monsterPrefab = FlagBanner.GetRandomMonsterPrefabFromLevelCreator(levelCreator);
			// Prefabs that have a Pinwheel component are skipped, but the spawn point still counts
			// toward the cap below. Because the cap is checked only after the count is raised, a
			// cap of 0 or less still processes one spawn point.
			if (monsterPrefab.GetComponent<Pinwheel>() == null)
			{
				GameObject monsterObject = UnityEngine.Object.Instantiate<GameObject>(monsterPrefab, spawnPoint.transform.position, Quaternion.identity);
				Monster.InitMonster(monsterObject.GetComponent<Monster>(), hero, false);
				levelCreator.AddToCurrentLevel(monsterObject);
				ui.monsterRespawnSmoke.transform.position = spawnPoint.transform.position;
				ui.monsterRespawnSmoke.Emit(UnityEngine.Random.Range(35, 46));
			}
			spawnedCount++;
			if (spawnedCount >= maxToSpawn)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Moves the banner into the held state: sprites other than the shadow are drawn on the hero's
	/// sorting layer, and physics and interaction are turned off.
	/// </summary>
	public void EquipInit()
	{
		foreach (Component component in base.transform.GetComponentsInChildren(typeof(SpriteRenderer)))
		{
			if (component.gameObject.name != "Shadow")
			{
				component.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers1";
			}
		}
		base.GetComponent<Rigidbody2D>().isKinematic = true;
		base.GetComponent<PolygonCollider2D>().enabled = false;
		base.gameObject.layer = 19;
		this.interactionTrigger.enabled = false;
		// The return speech plays only on the first pickup, 0.7 seconds later, through a
		// name-based Invoke.
		if (!this.hasBeenPickedUpBefore)
		{
			this.hasBeenPickedUpBefore = true;
			base.Invoke("PlayReturnSpeech", 0.7f);
		}
		// Monsters respawn only on the first equip. Later equips only increase the counter.
		if (this.respawnsTriggered == 0)
		{
			this.respawnsTriggered = 1;
			FlagBanner.RespawnMobs(this.hero);
		}
		else
		{
			this.respawnsTriggered++;
		}
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		this.ResetHeroArmPositions();
	}

	/// <summary>
	/// Reverses EquipInit. It takes the banner out of the hero's inventory, puts it back into the
	/// level, restores ground sorting and physics, and tosses it.
	/// </summary>
	public void UnequipInit()
	{
		((Inventory)this.hero.GetComponent(typeof(Inventory))).items.Remove((InventoryItem)base.GetComponent(typeof(FlagBanner)));
		this.hero.levelCreator.AddToCurrentLevel(base.gameObject);
		foreach (Component component in base.transform.GetComponentsInChildren(typeof(SpriteRenderer)))
		{
			if (component.gameObject.name != "Shadow")
			{
				component.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects1";
			}
		}
		base.transform.rotation = Quaternion.identity;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		base.GetComponent<Rigidbody2D>().isKinematic = false;
		base.GetComponent<PolygonCollider2D>().enabled = true;
		base.gameObject.layer = 12;
		// A banner that has been turned in stays on the ground without becoming interactable
		// again.
		if (!this.hasBeenTurnedIn)
		{
			this.interactionTrigger.enabled = true;
		}
		// The toss goes in the direction the hero faces. A non-negative x scale gives a horizontal
		// force of +100 to +200, otherwise -100 to -200, with an upward force of 50 to 150.
		base.GetComponent<Rigidbody2D>().AddForce(new Vector2((this.hero.transform.localScale.x >= 0f) ? UnityEngine.Random.Range(100f, 200f) : UnityEngine.Random.Range(-100f, -200f), UnityEngine.Random.Range(50f, 150f)));
		Vector3 localPosition = base.transform.localPosition;
		localPosition.z = -1f;
		base.transform.localPosition = localPosition;
	}

	public override void ResetHeroArmPositions()
	{
		// If the hero is not set yet, it is taken from Hero.GetHero(), so this also works before
		// Init has run.
		if (this.hero == null)
		{
			this.hero = Hero.GetHero();
		}
		Vector3 rightArmAngles = this.hero.rightArm.transform.localEulerAngles;
		rightArmAngles.z = 90f;
		this.hero.rightArm.transform.localEulerAngles = rightArmAngles;
		Vector3 leftArmAngles = this.hero.leftArm.transform.localEulerAngles;
		leftArmAngles.z = 150.6191f;
		this.hero.leftArm.transform.localEulerAngles = leftArmAngles;
		Vector3 flagAngles = base.transform.localEulerAngles;
		flagAngles.z = -90f;
		base.transform.localEulerAngles = flagAngles;
		Vector3 leftArmScale = this.hero.leftArm.transform.localScale;
		leftArmScale.y = 1f;
		this.hero.leftArm.transform.localScale = leftArmScale;
		base.transform.localPosition = this.localPosition;
	}

	public void PlayReturnSpeech()
	{
		// The volume is the sfx level scaled by 0.1.
		OneShotAudioPlayer.Global.PlayAudioClip(this.returnSpeech, this.hero.ui.vm.sfxLevel * 0.1f, this.hero);
	}

	public SpriteRenderer flagSpriteRenderer;

	public SmoothStepHelper ssh;

	public Quaternion qA;

	public Quaternion qB;

	public Hero hero;

	public BoxCollider2D interactionTrigger;

	public bool hasBeenPickedUpBefore;

	public AudioClip returnSpeech;

	public bool hasBeenTurnedIn;

	/// <summary>
	/// Counts equips. Only the change from 0 to 1 triggers a respawn.
	/// </summary>
	public int respawnsTriggered;
}
