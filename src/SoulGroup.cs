/*
 * Keeps a spinning cluster of soul objects following a hero until it is spent at a level-up statue
 * or a soul door. Init raises the hero's three vial multipliers, picks random spin rates and
 * activates the object. Update has three modes. With neither going-to flag set, it drifts toward
 * the hero's soul group point and keeps every soul at its stored local spot. With a flag set, it
 * slides every soul from the group toward the target, eased by a SmoothStepHelper. GoToStatue
 * starts that slide and schedules ExplodeSouls one second later. ExplodeSouls, and OpenDoor for a
 * door, remove the group from the hero's list and destroy it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoulGroup : MonoBehaviour {

	public float x;
	public float y;
	public float z;

	public Hero hero;
	public LevelCreator levelCreator;
	public SoulDoorSoul soulDoorSoul;
	public List<GameObject> souls = new List<GameObject>();

	public bool goingToSoulDoorSoul;
	public bool goingToStatue;
	public LevelUpStatue statue;

	public SmoothStepHelper ssh;

	public void Init (Hero newHero) {
		hero = newHero;
		hero.healthVialMultiplier++;
		hero.attackVialMultiplier++;
		hero.mysteryVialMultiplier++;

		levelCreator = hero.levelCreator;
		// Spin rate per axis in degrees per second, from 45 to 180; Update scales it by deltaTime.
		x = Random.Range(45F,180F);
		y = Random.Range(45F,180F);
		z = Random.Range(45F,180F);

		gameObject.SetActive(true);
	}
	
	public void Update () {
		if (goingToSoulDoorSoul == false && goingToStatue == false) {
			transform.Rotate(x * Time.deltaTime,y * Time.deltaTime,z * Time.deltaTime);
			// Lerp with deltaTime * 1.5 covers a fraction of the remaining gap each frame, so the
			// group eases in: at 60 fps that is about 2.5% per frame.
			transform.position = Vector3.Lerp(transform.position,hero.soulGroupPoint.transform.position,Time.deltaTime * 1.5F);
		}
		if (goingToSoulDoorSoul) {
			for (int i = 0; i < souls.Count; i++) {
				// The lerp starts from the group's own position, so the souls stream out while the
				// group itself stays put.
				souls [i].transform.position = Vector3.Lerp (transform.position, soulDoorSoul.transform.position, Mathf.SmoothStep (0, 1, ssh.GetPercentage ()));
			}
		} else if (goingToStatue) {
			for (int i = 0; i < souls.Count; i++) {
				souls [i].transform.position = Vector3.Lerp (transform.position, statue.soulSpawnPoint.transform.position, Mathf.SmoothStep (0, 1, ssh.GetPercentage ()));
			}
		} else {
			for (int i = 0; i < souls.Count; i++) {
				GameObject soul = souls [i];
				SoulGroupSoul soulScript = soul.GetComponent<SoulGroupSoul> ();
				// With no parent, the localRotation reset sets world rotation to identity, and
				// re-parenting keeps that world rotation, so souls stay upright while the group
				// spins.
				soul.transform.parent = null;
				soul.transform.localRotation = Quaternion.identity;
				soul.transform.parent = transform;
				soul.transform.localPosition = soulScript.origLocalPosition;
			}
		}
	}

	public void GoToStatue(LevelUpStatue newStatue) {
		statue = newStatue;

		goingToStatue = true;
		ssh = SmoothStepHelper.CreateWithDuration (1);
		// The shared instructions only fade when no other hero still owns soul groups.
		if (hero.ui.heroCollectablesInstructions.gameObject.activeSelf) {
			bool onlyHeroWithSoulGroups = true;
			for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++) {
				Hero checkHero = hero.ui.gameInfo.heroes [i];
				if (checkHero != hero && checkHero.soulGroups.Count > 0) {
					onlyHeroWithSoulGroups = false;
					break;
				}
			}
			if (onlyHeroWithSoulGroups) {
				FadeOutTextAndBackground.ApplyToGameObject(hero.ui.collectablesText.instructionsText.gameObject,gameObject);
			}
		}

		SoulGroupPoint soulGroupPointScript = hero.soulGroupPoint.GetComponent<SoulGroupPoint> ();
		// Checking isPlaying keeps several groups heading off together from restarting the same
		// sound.
		if (soulGroupPointScript.goingToDoorSound.isPlaying == false) {
			hero.ui.vm.PlaySoundEffect (soulGroupPointScript.goingToDoorSound);
		}

		// The one-second delay matches the helper's duration, so souls vanish as they arrive.
		Invoke("ExplodeSouls",1);
	}

	public void ExplodeSouls() {
		for (int i = 0; i < souls.Count; i++) {
			souls[i].SetActive(false);
		}
		if (soulDoorSoul != null) {
			soulDoorSoul.oldMan.keyholeSoul.SetActive(false);
		}
		if (soulDoorSoul != null) {
			Instantiate(soulDoorSoul.oldMan.soulDoorExplosionPrefab,soulDoorSoul.oldMan.keyholeSoul.transform.position,Quaternion.identity);
		}
		// Only the statue path destroys the group here; in the door case it stays alive for
		// OpenDoor.
		if (statue != null) {
			hero.soulGroups.Remove(GetComponent<SoulGroup>());
			Destroy(gameObject);
		}
	}

	public void OpenDoor() {
		soulDoorSoul.oldMan.door.MoveDoorUpForOldMan();
		// Staggered delays make the old man jump, then face the hero, then speak.
		soulDoorSoul.oldMan.Invoke("Jump",0.25F);
		soulDoorSoul.oldMan.GetComponent<ObjectAlwaysFacesHero> ().Invoke ("EnableComponent", 0.75F);
		soulDoorSoul.oldMan.Invoke ("SayWellDone", 0.95F);
		hero.soulGroups.Remove(GetComponent<SoulGroup>());
		Destroy (gameObject);
	}
}
