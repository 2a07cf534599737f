/*
 * Base weapon shared by concrete weapons, holding localization data, shrine effect objects, damage
 * stats and the per-swing creaturesAttacked list, plus helpers for a simple melee hit and a
 * one-time recoil when a weapon strikes something solid.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class Weapon2 : InventoryItem, IPTBRItem
{
	[Header("Weapon2")]
	public PTBRItemGender ptbrGender;
	public PTBRItemSingularity ptbrSingularity;
	public PTBRItemGender PTBRGender { get { return ptbrGender; }}
	public PTBRItemSingularity PTBRSingularity { get { return ptbrSingularity; }}
	public Gender germanGender;
	[Header("Weapon Type")]
	public WeaponType weaponType;
	[Header("Shrine Effects")]
	public GameObject doubleDamageEffect;
	public GameObject coldEffect;
	public GameObject fireEffect;
	[Header("Stats")]
	public int level;
	public int baseDamage;
	public Vector3 localPosition;
	public AudioSource equipSound, hitWallSound;
	public GameObject solidHitSparksPrefab;
	public GameObject sparksPoint;
	public bool hasHitSomethingSolid;
	/// <summary>
	/// DealMeleeDamageToMonster skips and records entries here; clearing the list to start a new
	/// swing is left to subclasses.
	/// </summary>
	public List<Creature> creaturesAttacked = new List<Creature>();
	public ArmToUse armToUse;

	public void Vibrate(Hero h)
	{
		h.vibrator.AddVibration(0.35f, 0.15f);
	}

	public virtual void Awake()
	{
		hasHitSomethingSolid = false;
		baseDamage = 1;
	}

	public virtual void ResetHeroArmPositions()
	{

	}


	public override void Init(Hero newHero)
	{
	
	}

	/// <summary>
	/// Damages a monster once per swing, damping its velocity to a tenth and pushing it 80 to 100
	/// sideways toward the hero's facing and 100 to 150 up.
	/// </summary>
	public void DealMeleeDamageToMonster(Monster monster, Hero hero, int damageAmount, bool isCrit)
	{
		if (!creaturesAttacked.Contains(monster))
		{
			hero.stats.damageDealt += damageAmount;
			monster.DealDamage(damageAmount, DamageImpactType.Melee, gameObject, isCrit, hero);
			float pushForceX = UnityEngine.Random.Range(80f, 100f);
			if (hero.transform.localScale.x < 0f)
			{
				pushForceX *= -1f;
			}
			monster.gameObject.GetComponent<Rigidbody2D>().velocity *= 0.1f;
			monster.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(pushForceX, UnityEngine.Random.Range(100f, 150f)));
			creaturesAttacked.Add(monster);
		}
	}

	
	/// <summary>
	/// Runs once until hasHitSomethingSolid is cleared: the hero takes a zero-damage hit, sparks
	/// spawn, and the hero is pushed back 75 and up 50, e.g. facing right gives -75, or -150 when
	/// this object is tagged SpikedClub.
	/// </summary>
	public void MeleeWeaponHitSomethingSolid(Hero hero)
	{
		if (!hasHitSomethingSolid)
		{
			hasHitSomethingSolid = true;
			hero.DealDamage(0, ElementType.SacrificialKittens);
			if (solidHitSparksPrefab != null)
			{
				UnityEngine.Object.Instantiate(solidHitSparksPrefab, sparksPoint.transform.position, Quaternion.identity);
			}
			float recoilForceX = (hero.transform.localScale.x >= 0f) ? -75f : 75f;
			if (base.gameObject.tag == "SpikedClub")
			{
				recoilForceX *= 2f;
			}
			hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(recoilForceX, 50f));
			Vibrate(hero);
			if (hitWallSound != null)
			{
				hitWallSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
				hero.ui.vm.PlaySoundEffect(hitWallSound);
			}
		}
	}
}
