/*
 * The glowing flail ball damages, blocks against and knocks back heroes it overlaps. Start gives
 * the glow a random hue. Each Update collects overlapping colliders within the ball's radius. A
 * hero is either blocked or damaged, and a shield registers a block. Any hero that is hit is then
 * knocked away and added to heroesRecentlyHit, which stops repeat hits until RemoveHero takes the
 * entry out 0.5 seconds later.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class FlailKnightBall : MonoBehaviour
{
	public void Start()
	{
		// Hands the values 1, a random value and 0 to R, G and B in random order, so one channel
		// is full, one is empty and one falls between. For example, index 2 gives r = 0, which
		// leaves [1, x]. Index 0 then gives g = 1, and b = x.
		List<float> list = new List<float>();
		list.Add(1f);
		list.Add(UnityEngine.Random.Range(0f, 1f));
		list.Add(0f);
		int index = UnityEngine.Random.Range(0, 3);
		Color redColor = this.glow.color;
		redColor.r = list[index];
		this.glow.color = redColor;
		list.RemoveAt(index);
		index = UnityEngine.Random.Range(0, 2);
		Color greenColor = this.glow.color;
		greenColor.g = list[index];
		this.glow.color = greenColor;
		list.RemoveAt(index);
		Color blueColor = this.glow.color;
		blueColor.b = list[0];
		this.glow.color = blueColor;
	}

	public void Update()
	{
		// The radius is the collider's half-width, and the layer mask limits which colliders are
		// found. At most 20 results fit in the reused buffer.
		int hitCount = Physics2D.OverlapCircleNonAlloc(base.transform.position, this.GetComponent<CircleCollider2D>().bounds.extents.x, this.colliders, 1056768);
		for (int i = 0; i < hitCount; i++)
		{
			Collider2D collider2D = this.colliders[i];
			if (collider2D)
			{
				Hero hero = collider2D.gameObject.GetComponent<Hero>();
				Shield shield = collider2D.gameObject.GetComponent<Shield>();
				Vector3 textPosition = Vector3.zero;
				Vector3 hitPosition = (base.transform.position + collider2D.gameObject.transform.position) * 0.5f;
				if (hero != null)
				{
					// A hero hit within the last 0.5 seconds is set to null, so it also gets no
					// knockback below.
					if (this.heroesRecentlyHit.Contains(hero))
					{
						hero = null;
					}
					else if (hero.CanTakeDamage())
					{
						// When the hero can block from the ball's position, the shield takes the
						// hit and no damage is dealt.
						if (hero.CanBlockExplosion(base.transform.position))
						{
							hero.stats.shieldBlocks++;
							hero.shield.HitShield(hitPosition);
							hero.shield.Vibrate();
							FloatingText.CreateFloatingText(hitPosition, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
						}
						else
						{
							if (hero.floatingTextSpawnPoint != null)
							{
								textPosition = hero.floatingTextSpawnPoint.transform.position;
							}
							else
							{
								textPosition = hitPosition;
							}
							// The ball deals the knight monster's baseDamage as physical damage.
							// The floating text and the combat log show the amount DealDamage
							// returns.
							int damage = hero.DealDamage(this.flailKnight.monster.baseDamage, ElementType.Physical);
							FloatingText.CreateFloatingText(textPosition, FloatingText.FormatDamageForText(damage), Color.white, FloatingText.HeroTookDamageFontSize, hero);
							hero.ui.prefabMaster.CreateBloodSplat(hitPosition);
							hero.ui.EmitBloodSplashAtPosition(hitPosition);
							hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(new StringBuilder().Append(LanguageManager.GetString("Combat_FlailKnightFlailSmashedYouForXDamage")).Replace("%COLOR_ON%", "<color=" + FlailKnight.fontColor + ">").Replace("%COLOR_OFF%", "</color>").Replace("%NUMBER%", damage.ToString()).ToString()), hero.ui.combatLog.flailKnightTexture, null, null);
						}
					}
				}
				else if (shield != null && this.heroesRecentlyHit.Contains(shield.hero))
				{
					shield = null;
				}
				else if (shield != null)
				{
					// A shield collider counts as a block for its owning hero, and that hero is
					// then knocked back.
					hero = shield.hero;
					shield.HitShield(hitPosition);
					hero.shield.Vibrate();
					FloatingText.CreateFloatingText(hitPosition, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
				}
				if (hero != null || shield != null)
				{
					if (hero == null)
					{
						hero = shield.hero;
					}
					// Pushes the hero away from the ball. If the ball is at or to the right of the
					// hero, the force is -150 to -200, otherwise +150 to +200, plus an upward
					// force of 100 to 200.
					float knockbackX = (base.transform.position.x >= hero.transform.position.x) ? UnityEngine.Random.Range(-150f, -200f) : UnityEngine.Random.Range(150f, 200f);
					hero.GetComponent<Rigidbody2D>().AddForce(new Vector2(knockbackX, UnityEngine.Random.Range(100f, 200f)));
					this.heroesRecentlyHit.Add(hero);
					hero.ui.vm.PlaySoundEffect(this.hitSound);
					// Each hit schedules its own removal. RemoveHero drops the oldest entry, so
					// hits leave the list in the order they arrived.
					base.Invoke("RemoveHero", 0.5f);
				}
			}
		}
	}

	public void RemoveHero()
	{
		if (this.heroesRecentlyHit.Count > 0)
		{
			this.heroesRecentlyHit.RemoveAt(0);
		}
	}

	public List<Hero> heroesRecentlyHit = new List<Hero>();

	public FlailKnight flailKnight;

	public SpriteRenderer glow;

	private Collider2D[] colliders = new Collider2D[20];

	public AudioSource hitSound;

	public AudioSource wooshSound;
}
