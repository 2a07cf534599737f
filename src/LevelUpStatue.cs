/*
 * Runs the level-up ritual when a hero hands in soul groups: StartSequence rolls how many health,
 * attack and passive souls to grant and schedules timed steps with Invoke. SpawnSoul then
 * reschedules itself, spawning one soul per call in red, green, purple order, until all counts are
 * zero, then frees the statue. isBusy and the disabled collider mark a running sequence.
 */
using System;
using UnityEngine;

public class LevelUpStatue : MonoBehaviour
{
	public void StartSequence(Hero newHero)
	{
		base.CancelInvoke();
		this.leftWing.CancelInvoke();
		this.rightWing.CancelInvoke();
		base.GetComponent<BoxCollider2D>().enabled = false;
		this.isBusy = true;
		this.hero = newHero;
		this.healthToGive = 0;
		// Each soul group adds 3 to 10 health souls (the int Range excludes 11) and 3 to 6 attack
		// souls; e.g. two groups may give 7 + 10 = 17 health. Health is skipped under
		// OneHundredHealthChallenge.
		if (ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
		{
			for (int i = 0; i < this.hero.soulGroups.Count; i++)
			{
				this.healthToGive += UnityEngine.Random.Range(3, 11);
			}
		}
		this.attackPowerToGive = 0;
		for (int j = 0; j < this.hero.soulGroups.Count; j++)
		{
			this.attackPowerToGive += UnityEngine.Random.Range(3, 7);
		}
		if (this.hero.ui.punisher.finalPunishments.NoPurpleLevelUpVials())
		{
			this.passivesToGive = 0;
		}
		else if (!this.hero.ui.punisher.finalPunishments.NoPurpleLevelUpVials())
		{
			this.passiveStrings = this.hero.passives.UpgradeRandomPassive();
			this.passivesToGive = this.hero.passives.purpleSoulsToSpawn;
		}
		else
		{
			this.passivesToGive = 1;
		}
		foreach (SoulGroup soulGroup in this.hero.soulGroups)
		{
			soulGroup.GoToStatue(base.GetComponent<LevelUpStatue>());
			this.hero.soulGroupsTurnedIn++;
		}
		this.leftWing.BecomeTeal();
		this.rightWing.BecomeTeal();
		// Timeline from now: explosion at 1 s, wings up at 2 s, a flap at 3 + r and the first soul
		// at 3 + 2r, so r = 0.2 gives 3.4 s. Invoke names must match these methods.
		base.Invoke("Explode", 1f);
		base.Invoke("RaiseWings", 2f);
		this.leftWing.Invoke("QuickFlap", 3f + this.spawnRate);
		this.rightWing.Invoke("QuickFlap", 3f + this.spawnRate);
		base.Invoke("SpawnSoul", 3f + this.spawnRate + this.spawnRate);
	}

	public void RaiseWings()
	{
		this.hero.ui.vm.PlaySoundEffect(this.wingsUpSound);
		this.leftWing.Raise();
		this.rightWing.Raise();
	}

	public void Explode()
	{
		UnityEngine.Object.Instantiate<GameObject>(this.soulDoorExplosionPrefab, this.soulSpawnPoint.transform.position, Quaternion.identity);
	}

	public void SpawnSoul()
	{
		LevelUpStatueSoul levelUpStatueSoul = null;
		bool flag = false;
		Vector3 position = this.soulSpawnPoint.transform.position;
		// If the statue is inactive in the hierarchy, souls appear at the hero's soulPassagePoint
		// instead.
		if (!base.gameObject.activeInHierarchy)
		{
			position = this.hero.soulPassagePoint.transform.position;
		}
		if (this.healthToGive > 0)
		{
			// A matching punishment zeroes the remaining count without spawning, which still
			// counts as finishing that colour.
			if (this.hero.ui.punisher.finalPunishments.NoRedLevelUpVials())
			{
				this.healthToGive = 0;
			}
			else
			{
				this.healthToGive--;
				levelUpStatueSoul = UnityEngine.Object.Instantiate<GameObject>(this.redSoulPrefab, position, Quaternion.identity).GetComponent<LevelUpStatueSoul>();
			}
			if (this.healthToGive == 0)
			{
				flag = true;
				this.PlayWingsDownSound();
				this.leftWing.BecomeGreen();
				this.rightWing.BecomeGreen();
			}
		}
		else if (this.attackPowerToGive > 0)
		{
			if (this.hero.ui.punisher.finalPunishments.NoGreenLevelUpVials())
			{
				this.attackPowerToGive = 0;
			}
			else
			{
				this.attackPowerToGive--;
				levelUpStatueSoul = UnityEngine.Object.Instantiate<GameObject>(this.greenSoulPrefab, position, Quaternion.identity).GetComponent<LevelUpStatueSoul>();
			}
			if (this.attackPowerToGive == 0)
			{
				flag = true;
				this.PlayWingsDownSound();
				this.leftWing.BecomePurple();
				this.rightWing.BecomePurple();
			}
		}
		else if (this.passivesToGive > 0)
		{
			if (this.hero.ui.punisher.finalPunishments.NoPurpleLevelUpVials())
			{
				this.passivesToGive = 0;
			}
			else
			{
				this.passivesToGive--;
				levelUpStatueSoul = UnityEngine.Object.Instantiate<GameObject>(this.purpleSoulPrefab, position, Quaternion.identity).GetComponent<LevelUpStatueSoul>();
				// Takes passiveStrings[2] from the earlier UpgradeRandomPassive call, so that
				// array needs at least three entries here.
				levelUpStatueSoul.passiveText = this.passiveStrings[2];
			}
			if (this.passivesToGive == 0)
			{
				flag = true;
			}
		}
		if (levelUpStatueSoul != null)
		{
			levelUpStatueSoul.Init(this.hero);
		}
		if (this.healthToGive > 0 || this.attackPowerToGive > 0 || this.passivesToGive > 0)
		{
			// After a colour finishes the pause is 1 s, else spawnRate; wings flap num - spawnRate
			// in, i.e. at once normally and 1 - r later after a colour change.
			float num = flag ? 1f : this.spawnRate;
			base.Invoke("SpawnSoul", num);
			this.leftWing.Invoke("QuickFlap", num - this.spawnRate);
			this.rightWing.Invoke("QuickFlap", num - this.spawnRate);
			return;
		}
		// All counts are zero: reset the hero's vial multipliers, free and re-enable the statue,
		// grey the wings and lower them with a sound after 1 s.
		this.hero.healthVialMultiplier = 0;
		this.hero.attackVialMultiplier = 0;
		this.hero.mysteryVialMultiplier = 0;
		this.isBusy = false;
		base.GetComponent<BoxCollider2D>().enabled = true;
		this.leftWing.BecomeGrey();
		this.rightWing.BecomeGrey();
		this.leftWing.Invoke("Lower", 1f);
		this.rightWing.Invoke("Lower", 1f);
		base.Invoke("PlayWingsDownSound", 1f);
	}

	public void PlayWingsDownSound()
	{
		this.hero.ui.vm.PlaySoundEffect(this.wingsDownSound);
	}

	public Hero hero;

	public LevelUpStatueWing leftWing;

	public LevelUpStatueWing rightWing;

	public GameObject soulSpawnPoint;

	public GameObject soulDoorExplosionPrefab;

	public GameObject redSoulPrefab;

	public GameObject greenSoulPrefab;

	public GameObject purpleSoulPrefab;

	public int healthToGive;

	public int attackPowerToGive;

	public int passivesToGive;

	public float spawnRate;

	public bool isBusy;

	public string[] passiveStrings;

	public AudioSource wingsUpSound;

	public AudioSource wingsDownSound;
}
