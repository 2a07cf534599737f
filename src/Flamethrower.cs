/*
 * Drives a held-fire weapon. Update checks input every frame and calls ActivateFlame while the
 * hero can act, the shield is down, the weapon wheel is closed, attack is held and the hero's
 * absolute x scale is at least 0.7; otherwise it calls DeactivateFlame. Activation switches
 * emission from the idle particles to the active flame, counts an attack, parents the flame to the
 * hero, grows the FlamethrowerTrigger collider and starts a self-repeating sound. Deactivation
 * reverses these and cancels the pending sound. Damage itself is dealt by
 * FlamethrowerTriggerCollider.
 */
using System;
using UnityEngine;

[Serializable]
public class Flamethrower : Weapon2
{
	public override void Awake()
	{
		base.gameObject.name = LanguageManager.GetString("Weapon_Flamethrower_10");
		// This is recorded before the flame is ever reparented. ActivateFlame turns it into a
		// world position relative to the weapon every frame.
		this.activeFlameOrigLocalPosition = this.flameActive.transform.localPosition;
	}

	public void OnEnable()
	{
		this.ResetHeroArmPositions();
	}

	public void OnDisable()
	{
		// Stops emission, the trigger and the sound loop when the weapon is switched away.
		this.DeactivateFlame();
	}

	public override void Init(Hero newHero)
	{
		this.hero = newHero;
		// FlamethrowerTriggerCollider gets hero only when the object was inactive. Otherwise it
		// falls back to this weapon's hero.
		this.trigger.hero = this.hero;
		if (!base.gameObject.activeSelf)
		{
			this.trigger.hero = this.hero;
			this.triggerCollider.hero = this.hero;
			base.gameObject.SetActive(true);
		}
		this.ResetHeroArmPositions();
		this.DeactivateFlame();
		(base.GetComponent(typeof(Flamethrower)) as Flamethrower).enabled = true;
	}

	public void PlayThrowingSound()
	{
		if (base.gameObject.activeSelf)
		{
			this.throwingSound.pitch = UnityEngine.Random.Range(0.75f, 1f);
			this.hero.ui.vm.PlaySoundEffect(this.throwingSound);
			// Reschedules itself at a random delay between clipTimeMin and clipTimeMax until
			// CancelInvoke runs or the object is inactive.
			base.Invoke("PlayThrowingSound", UnityEngine.Random.Range(this.clipTimeMin, this.clipTimeMax));
		}
	}

	public void ActivateFlame()
	{
		if (this.flameInactive.enableEmission)
		{
			this.flameInactive.enableEmission = false;
		}
		// This runs only on the off-to-on transition, so one continuous hold counts as one attack
		// and starts one sound loop.
		if (!this.flameActive.enableEmission)
		{
			this.hero.stats.attacksPerformed++;
			if (this.flameActive.transform.parent != this.hero.transform)
			{
				this.flameActive.transform.parent = this.hero.transform;
			}
			this.flameActive.enableEmission = true;
			if (this.coldEffect.activeSelf)
			{
				this.coldFlameParticles.enableEmission = true;
			}
			(base.GetComponent(typeof(FlamethrowerTrigger)) as FlamethrowerTrigger).Enlarge();
			this.PlayThrowingSound();
		}
		// The flame is parented to the hero, so it is moved to the weapon-relative spot every
		// frame while firing.
		this.flameActive.transform.position = base.transform.TransformPoint(this.activeFlameOrigLocalPosition);
	}

	public void DeactivateFlame()
	{
		if (this.flameInactive && !this.flameInactive.enableEmission)
		{
			this.flameInactive.enableEmission = true;
		}
		if (this.flameActive && this.flameActive.enableEmission)
		{
			this.flameActive.enableEmission = false;
			if (this.coldEffect.activeSelf)
			{
				this.coldFlameParticles.enableEmission = false;
			}
			(base.GetComponent(typeof(FlamethrowerTrigger)) as FlamethrowerTrigger).Shrink();
			// Cancels the pending PlayThrowingSound invoke.
			base.CancelInvoke();
		}
	}

	public void Update()
	{
		if (this.hero.CanDoStuff() && !this.hero.shield.IsRaised() && !this.hero.ui.weaponWheel.IsActive())
		{
			if (HeroInput.GetAction(MimAction.Attack, this.hero) && Mathf.Abs(this.hero.transform.localScale.x) >= 0.7f)
			{
				this.ActivateFlame();
				return;
			}
			this.DeactivateFlame();
			return;
		}
		else
		{
			this.DeactivateFlame();
		}
	}

	/// <summary>
	/// Fixed arm and weapon pose. Unlike the dagger, this uses hero directly with no root tag
	/// check.
	/// </summary>
	public override void ResetHeroArmPositions()
	{
		Vector3 localEulerAngles = this.hero.rightArm.transform.localEulerAngles;
		localEulerAngles.z = 68.36063f;
		this.hero.rightArm.transform.localEulerAngles = localEulerAngles;
		Vector3 localEulerAngles2 = this.hero.leftArm.transform.localEulerAngles;
		localEulerAngles2.z = 76.62994f;
		this.hero.leftArm.transform.localEulerAngles = localEulerAngles2;
		Vector3 localScale = this.hero.leftArm.transform.localScale;
		localScale.y = 1f;
		this.hero.leftArm.transform.localScale = localScale;
		base.transform.localPosition = new Vector3(-0.1071884f, -0.4355906f, 0f);
		base.transform.localScale = new Vector3(0.4f, 0.4f, 0f);
		Vector3 localEulerAngles3 = base.transform.localEulerAngles;
		localEulerAngles3.z = -76.62994f;
		base.transform.localEulerAngles = localEulerAngles3;
	}

	public GameObject tip;

	public Hero hero;

	public Monster lastClosestMonster;

	public SpriteRenderer redArrow;

	public ParticleSystem flameInactive;

	public ParticleSystem flameActive;

	public AudioClip throwingClip;

	public AudioSource throwingSound;

	public float clipTimeMin;

	public float clipTimeMax;

	public Vector3 activeFlameOrigLocalPosition;

	public FlamethrowerTrigger trigger;

	public FlamethrowerTriggerCollider triggerCollider;

	[Header("Cold Flame Particles")]
	public ParticleSystem coldFlameParticles;

	public static string fontColor = "#ff7d1d";
}
