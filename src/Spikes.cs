/*
 * Spike trap that hurts heroes and monsters on both collision enter and stay. Each victim's
 * timeLastHitBySpikes enforces a gap of 0.75 s times attackSpeed between hits. A hero takes damage
 * through DealDamage, and the returned amount is logged with a spike icon, blood effects and
 * floating text. A visible monster is pushed up and away by the spike's facing, logged, damaged
 * and given floating text. Awake destroys the trap when PrefabEnabler disallows spikes.
 */
using UnityEngine;
using System.Text;

public class Spikes : MonoBehaviour {
	
	public int damage;
	public Hero hero;
	public bool facingEast;
	public bool facingWest;
	public static string fontColor = "#ffffff";
	public float attackSpeed;
	public bool attackSpeedHasBeenSet;
	public BoxCollider2D bigBoxCollider;

	public void Awake () {
		if (PrefabEnabler.Get().allowSpikes == false) {
			Destroy (gameObject);
		}
	}

	public void Start () {
		// The gap is 0.75 s unless attackSpeed changes later; attackSpeed 2 with the set flag
		// gives 1.5 s.
		attackSpeed = 1;
	}

	public void OnCollisionEnter2D(Collision2D coll) {
		ApplyDamage (coll);
	}

	public void OnCollisionStay2D(Collision2D coll) {
		ApplyDamage (coll);
	}

	public void ApplyDamage (Collision2D coll) {
		Vector3 floatingTextSpawnPosition = Vector3.zero;
		StringBuilder sb;
		switch (coll.gameObject.tag) {
			case "Hero":
				hero = coll.gameObject.GetComponent<Hero> ();
				// Without the flag, every hero contact forces attackSpeed back to 1.
				if (attackSpeedHasBeenSet == false) {
					attackSpeed = 1;
				}
				// Stay events fire every physics step, so this timestamp check is what limits the
				// hit rate.
				if (hero.CanTakeDamage() && Time.time >= hero.timeLastHitBySpikes + (0.75F * attackSpeed)) {
					hero.timeLastHitBySpikes = Time.time;

					int actualDamage = hero.DealDamage(damage,ElementType.Physical);
					
					sb = new StringBuilder();
					// The localized template's colour and number placeholders are swapped for a
					// colour tag and the damage.
					sb.Append(LanguageManager.GetString("Combat_SpikeTrapPuncturedYouForXDamage"));
					sb.Replace("%COLOR_ON%","<color=" + fontColor + ">");
					sb.Replace("%COLOR_OFF%","</color>");
					sb.Replace("%NUMBER%",actualDamage.ToString());
					hero.ui.combatLog.AddEntryWithTextures (CombatLog.WrapTextWithDamageReceivedColor(sb.ToString()), hero.ui.combatLog.spikesTexture,null,null);
					// Blood and fallback text position use the first contact point.
					hero.ui.EmitBloodSplashAtPosition (coll.contacts [0].point);
					hero.ui.prefabMaster.CreateBloodSplat (coll.contacts [0].point);

					if (hero.floatingTextSpawnPoint != null) {
						floatingTextSpawnPosition = hero.floatingTextSpawnPoint.transform.position;
					} else {
						floatingTextSpawnPosition = coll.contacts[0].point;
					}
					FloatingText.CreateFloatingText(floatingTextSpawnPosition,FloatingText.FormatDamageForText(actualDamage),Color.white,FloatingText.HeroTookDamageFontSize,hero);
				}
				break;
			case "Monster":
				Monster monster = coll.gameObject.GetComponent<Monster> ();
				// The monster branch does not check attackSpeedHasBeenSet, and it skips monsters
				// whose renderer is off screen.
				if (Time.time >= monster.timeLastHitBySpikes + (0.75F * attackSpeed) && monster.spriteRenderer.isVisible) {
					// Feeler monsters are only hurt while this spike's own sprite is visible too.
					if (monster.monsterType != MonsterType.Feeler || GetComponent<SpriteRenderer>().isVisible) {
						if (facingEast) {
							// Pushes 100 to 150 sideways and 100 to 150 up; with neither facing
							// flag set, the monster is still damaged but not pushed.
							monster.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (100F, 150F), Random.Range (100F, 150F)));
						} else if (facingWest) {
							monster.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-Random.Range (100F, 150F), Random.Range (100F, 150F)));
						}
						monster.timeLastHitBySpikes = Time.time;
						string monstersName = CombatLog.FormatStringWithColorTag (monster.gameObject.name, monster.GetEntityType ());
						sb = new StringBuilder ();
						sb.Append (LanguageManager.GetString ("Combat_SpikeTrapPuncturedMonsterForXDamage"));
						sb.Replace ("%COLOR_ON%", "<color=" + fontColor + ">");
						sb.Replace ("%COLOR_OFF%", "</color>");
						sb.Replace ("%MONSTER_NAME%", monstersName);
						// The monster log uses the configured damage, not a value from the
						// monster's DealDamage.
						sb.Replace ("%NUMBER%", damage.ToString ());
						string message = sb.ToString ();
						monster.hero.ui.combatLog.AddEntry(message);
						monster.DealDamage(damage,DamageImpactType.Melee,gameObject,false,null);

						if (monster.floatingTextSpawnPoint != null) {
							floatingTextSpawnPosition = monster.floatingTextSpawnPoint.transform.position;
						} else {
							floatingTextSpawnPosition = coll.contacts [0].point;
						}
						FloatingText.CreateFloatingText (floatingTextSpawnPosition, FloatingText.FormatDamageForText (damage), Color.white, FloatingText.DamageDealtFontSize, monster.hero);

					}
				}
				break;
			default:
				break;
		}
	}
}
