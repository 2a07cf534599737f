/*
 * A homing bolt that each frame moves toward its Creature target, or its BossBody target when
 * there is no creature. Once within distanceThreshold it deals damage a single time, writes to the
 * combat log and calls Explode. If both targets are gone, it explodes on the spot. Explode fires a
 * shared particle burst, plays a sound, leaves the trail to fade and destroys the bolt, so each
 * bolt hits at most once.
 */
using System;
using UnityEngine;

public class IceWandBolt : MonoBehaviour
{
	public void Update()
	{
		// Unity's == treats destroyed objects as null, so a target killed mid-flight makes the
		// bolt explode where it is.
		if (this.targetCreature == null && this.targetBossBody == null)
		{
			this.Explode();
			return;
		}
		Vector3 position = (!(this.targetCreature == null)) ? this.targetCreature.transform.position : this.targetBossBody.transform.position;
		base.transform.position = Vector3.MoveTowards(base.transform.position, position, this.movementSpeed * Time.deltaTime);
		// MoveTowards can land exactly on the target, so even a threshold of 0 is met once a step
		// covers the remaining gap.
		if (Vector3.Distance(base.transform.position, position) <= this.distanceThreshold)
		{
			string str = null;
			if (this.targetCreature != null)
			{
				Monster component = this.targetCreature.GetComponent<Monster>();
				if (component.health > 0)
				{
					// Crits use 1.25× the font size, truncated to int: a base of 30 gives 37.
					FloatingText.CreateFloatingText((!(component.floatingTextSpawnPoint != null)) ? component.transform.position : component.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(this.damage), Color.white, (int)((!this.damageIsCrit) ? FloatingText.DamageDealtFontSize : (FloatingText.DamageDealtFontSize * 1.25f)), this.hero);
				}
				// Sets the monster's mass to 1.5 before the upward push, and Zaerie monsters also
				// get gravity 0.02. Both values stay on the monster.
				component.GetComponent<Rigidbody2D>().mass = 1.5f;
				if (component.GetComponent<Zaerie>() != null)
				{
					component.GetComponent<Rigidbody2D>().gravityScale = 0.02f;
				}
				// The damage stat counts the bolt's raw damage, not a value returned by the
				// target.
				this.hero.stats.damageDealt += this.damage;
				component.DealDamage(this.damage, DamageImpactType.Melee, base.gameObject, this.damageIsCrit, this.hero);
				if (this.fireEffect.activeSelf)
				{
					// With the fire effect active, the target also gets a fire damage-over-time
					// equal to the hit damage.
					component.ApplyFireDot(this.damage, this.hero);
				}
				this.hero.passives.GiveHealthOnHit();
				// Range(115, 115) is always 115, a fixed upward push.
				component.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, UnityEngine.Random.Range(115f, 115f)));
				component.ActivateIcicles();
				str = CombatLog.FormatStringWithColorTag(component.LocalisedNameForCombatLog, EntityTypeHelper.GetEntityTypeFromMonsterType(component.monsterType));
				this.hero.ui.combatLog.AddEntryWithTextures(this.GetString_YourIceWandChilledMonsterNameForXDamage(str, this.damage), this.hero.ui.combatLog.iceWandTexture, null, null);
				this.Explode();
				return;
			}
			// Reached only when the bolt had no creature target, because the creature branch
			// returns.
			if (this.targetBossBody != null)
			{
				this.hero.stats.damageDealt += this.damage;
				this.targetBossBody.DealDamageAndStuff(this.damage, base.transform.position, true, this.damageIsCrit);
				this.hero.passives.GiveHealthOnHit();
				// Bosses are coloured with EntityType.Null rather than a monster-type colour.
				str = CombatLog.FormatStringWithColorTag(this.targetBossBody.boss.LocalisedNameForCombatLog, EntityType.Null);
				this.hero.ui.combatLog.AddEntryWithTextures(this.GetString_YourIceWandChilledMonsterNameForXDamage(str, this.damage), this.hero.ui.combatLog.iceWandTexture, null, null);
				this.Explode();
			}
		}
	}

	/// <summary>
	/// Fills the localized template's colour, monster-name and number placeholders.
	/// </summary>
	private string GetString_YourIceWandChilledMonsterNameForXDamage(string monsterName, int damage)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append(LanguageManager.GetString("IceWand_YourIceWandChilledMonsterNameForXDamage"));
		stringBuilder.Replace("%COLOR_ON%", "<color=" + IceWand.fontColor + ">");
		stringBuilder.Replace("%COLOR_OFF%", "</color>");
		stringBuilder.Replace("%MONSTER_NAME%", monsterName);
		stringBuilder.Replace("%NUMBER%", damage.ToString());
		return stringBuilder.ToString();
	}

	public void Explode()
	{
		// The hero's shared explosion emitter is moved to the bolt, then emits 45 particles there.
		this.hero.ui.iceWandBoltExplosion.transform.position = base.transform.position;
		this.hero.ui.iceWandBoltExplosion.Emit(45);
		// Volume is one tenth of the hero's sfx level.
		OneShotAudioPlayer.Global.PlayAudioClip(this.explosionClip, this.hero.ui.vm.sfxLevel * 0.1f, this.hero);
		this.hero.levelCreator.AddToCurrentLevel(this.particleTrail.gameObject);
		this.particleTrail.enableEmission = false;
		// The trail is handed to the level and stops emitting. A SelfDestruct added to it fires
		// after 0.75 s, so the trail outlives the bolt.
		this.particleTrail.gameObject.AddComponent<SelfDestruct>().Invoke("SelfDestructThis", 0.75f);
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public Creature targetCreature;

	public BossBody targetBossBody;

	public float movementSpeed;

	public Hero hero;

	public float distanceThreshold;

	public AudioClip explosionClip;

	public int damage;

	public bool damageIsCrit;

	public ParticleSystem particleTrail;

	[Header("Double Damage")]
	public GameObject doubleDamageEffect;

	public GameObject fireEffect;
}
