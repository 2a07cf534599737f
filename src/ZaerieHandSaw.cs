/*
 * Handles 2D collisions of a saw object tied to a Zaerie monster. It damages the Hero or records a
 * Shield block, and plays sparks and sound. The Zaerie, Hero and spark particle system are set
 * from outside and are used with no null checks. Hero contact is rate-limited through
 * zaerie.lastTimeHitHero, and the saw's own timeSoundLastPlayed limits the sound. Both hits and
 * blocks push Zaerie's rigidbody away with BounceBackFromCollision. When the saw becomes visible,
 * it turns on the Zaerie component if it was off.
 */
using System.Text;
using UnityEngine;

public class ZaerieHandSaw : MonoBehaviour
{
	public void OnCollisionEnter2D(Collision2D coll)
	{
		ProcessCollision(coll);
	}

	private void ProcessCollision(Collision2D coll)
	{
		// While stunned, the method returns before any damage, block, sparks or sound.
		if (zaerie.monster.monsterIsStunned.isStunned)
		{
			return;
		}		
		string tag = coll.gameObject.tag;
		if (tag != null) 
		{
			StringBuilder stringBuilder;
			Vector2 vector = coll.contacts[0].point;
			// A Hero hit needs three things: CanTakeDamage, at least 0.85s since the last hit, and
			// no CanBlockExplosion. For example, after a hit at t=10.0, contact at 10.5 is ignored
			// and contact at 10.85 deals damage.
			if (!(tag == "Hero"))
			{
				if (tag == "Shield")
				{
					hero.ShakeScreen();
					hero.stats.shieldBlocks++;
					hero.shield.Vibrate();
					FloatingText.CreateFloatingText(vector, LanguageManager.GetString("Combat_Blocked"), Color.white, FloatingText.BlockedFontSize, hero);
					BounceBackFromCollision(coll);
					stringBuilder = new StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("Combat_YourShieldBlockedZaerieBuzzsaw"));
					stringBuilder.Replace("%SHIELD_COLOR%", "<color=" + Shield.fontColor + ">");
					stringBuilder.Replace("%ZAERIE_COLOR%", "<color=" + Zaerie.fontColor + ">");
					stringBuilder.Replace("%COLOR_OFF%", "</color>");
					string text = stringBuilder.ToString();
					// This skips adding identical consecutive block entries when contacts repeat.
					if (hero.ui.combatLog.GetLastEntry() != text)
					{
						hero.ui.combatLog.AddEntryWithTextures(text, hero.ui.combatLog.shieldTexture);
					}
				}
			}
			else if (hero.CanTakeDamage() && Time.time >= zaerie.lastTimeHitHero + 0.85f && !hero.CanBlockExplosion(transform.position))
			{
				int num = zaerie.GetComponent<Monster>().baseDamage;
				int damage = hero.DealDamage(num, ElementType.Physical);
				hero.ui.prefabMaster.CreateBloodSplat(vector);
				hero.ui.EmitBloodSplashAtPosition(vector);
				FloatingText.CreateFloatingText(vector, FloatingText.FormatDamageForText(damage), Color.white, FloatingText.HeroTookDamageFontSize, hero);
				zaerie.lastTimeHitHero = Time.time;
				BounceBackFromCollision(coll);
				stringBuilder = new StringBuilder();
				stringBuilder.Append(LanguageManager.GetString("Combat_ZaerieBuzzsawCutYouForXDamage"));
				stringBuilder.Replace("%COLOR_ON%", "<color=" + Zaerie.fontColor + ">");
				stringBuilder.Replace("%COLOR_OFF%", "</color>");
				stringBuilder.Replace("%NUMBER%", damage.ToString());
				hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(stringBuilder.ToString()), hero.ui.combatLog.zaerieTexture);
			}
		}
		if (GetComponent<SpriteRenderer>().isVisible)
		{
			// The spark count scales with frame time. For example, a deltaTime of 0.02 emits 3
			// particles. Sparks appear for any collider once the saw is visible.
			sparks.Emit(Mathf.RoundToInt(150f * Time.deltaTime));
			if (Time.time >= timeSoundLastPlayed + 0.1f)
			{
				hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
				timeSoundLastPlayed = Time.time;
			}
		}
	}

	public void Start()
	{
		// The pitch is randomized once per instance, between 0.9 and 1.1.
		GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
	}

	public void BounceBackFromCollision(Collision2D coll)
	{
		float num = 0f;
		// Zaerie's velocity is cut to 0–2% first, so the push that follows decides the rebound.
		zaerie.GetComponent<Rigidbody2D>().velocity *= Random.Range(0f, 0.02f);
		float num2 = Random.Range(125f, 145f);
		// The push moves away from the other object: x=-130 if the saw is left of it, otherwise
		// +130, plus 20–25 upward.
		num = ((base.transform.position.x < coll.gameObject.transform.position.x) ? (0f - num2) : num2);
		zaerie.GetComponent<Rigidbody2D>().AddForce(new Vector2(num, Random.Range(20f, 25f)));
	}

	public void OnBecameVisible()
	{
		// This enables Zaerie and its facing script only if Zaerie is disabled.
		if (!zaerie.enabled)
		{
			zaerie.enabled = true;
			zaerie.GetComponent<MonsterAlwaysFacesHero>().enabled = true;
		}
	}

	public Zaerie zaerie;

	public ParticleSystem sparks;

	public Hero hero;

	public float timeSoundLastPlayed;
}
