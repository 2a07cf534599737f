/*
 * Flies a player's arrow toward the carrot transform and resolves its first collision. StartFlying
 * aims the rigidbody at carrot with a small random tilt. On the first contact of any kind, the
 * arrow stops, its physics is turned off and it is drawn behind blocks. Only a Monster hit deals
 * damage, writes a combat log entry and destroys the arrow, so an arrow that hits anything else
 * stays where it stopped.
 */
using UnityEngine;

public class FriendlyArrow : MonoBehaviour {

	[Header("Friendly Arrow")]
	public Hero hero;
	public Bow bow;
	public Rigidbody2D thisRigidbody;
	public Transform carrot;
	public float movespeed;
	public Collider2D thisCollider;
	public bool hasHitSomething;
	public AudioSource collidedSound;
	public SpriteRenderer arrowRenderer;
	public SpriteRenderer shadowRenderer;

	public void StartFlying (Hero newHero) {
		// hero has to be set here before any collision, because both the hit path and
		// DisableCollider read it.
		hero = newHero;
		transform.Rotate(0,0, Random.Range(-8f, 8f));
		gameObject.SetActive(true);
		// The velocity is the unit direction from the arrow to carrot times movespeed, so every
		// arrow has the same speed whatever the distance.
		thisRigidbody.velocity = ((Vector2)carrot.position - thisRigidbody.position).normalized * movespeed;
	}

	void OnCollisionEnter2D (Collision2D collision) {
		// DisableCollider sets hasHitSomething first, so further contacts reported for this arrow
		// are ignored.
		if (!hasHitSomething) {
			DisableCollider();
			MakeSpriteRenderersAppearBehindBlocks();
			if (collision.gameObject.CompareTag("Monster")) {
				Monster otherMonster = collision.gameObject.GetComponent<Monster>();
				// The summed base damage goes through GetAdjustedDamage once. isCritical is true
				// only when the result is exactly double the summed base damage, for example 7
				// becoming 14.
				int value = hero.baseDamage + bow.baseDamage + hero.passives.gear_bowDamage + hero.passives.gear_baseDamage;
				int rolledDamage = hero.GetAdjustedDamage(value);
				bool isCritical = (rolledDamage == value * 2);
				hero.stats.damageDealt += rolledDamage;
				hero.passives.GiveHealthOnHit();
				otherMonster.DealDamage(rolledDamage, DamageImpactType.Ranged, gameObject, isCritical, hero);
				string monNameWithColorTag = CombatLog.FormatStringWithColorTag(otherMonster.gameObject.name, EntityType.Null);
				hero.ui.combatLog.AddEntryWithTextures("Your <color=" + Bow.fontColor + ">Bow & Arrow</color> hit " + monNameWithColorTag + " for " + rolledDamage + " damage.");
				Destroy(gameObject);
			}
		}
	}

	void DisableCollider () {
		thisCollider.enabled = false;
		hasHitSomething = true;
		enabled = false;
		thisRigidbody.velocity = Vector2.zero;
		thisRigidbody.isKinematic = true;
		// Volume is sfxLevel × 0.1 × 0.25, so level 10 plays at 0.25.
		OneShotAudioPlayer.Global.PlayAudioClip(collidedSound.clip, hero.ui.vm.sfxLevel * 0.1f * 0.25f, hero);
	}

	void MakeSpriteRenderersAppearBehindBlocks () {
		// Moving both sprites to the Ground layer draws the stopped arrow behind blocks, with the
		// shadow beneath the arrow.
		arrowRenderer.sortingLayerName = "Ground";
		arrowRenderer.sortingOrder = 1;
		shadowRenderer.sortingLayerName = "Ground";
		shadowRenderer.sortingOrder = 0;
	}
}
