/*
 * A trap that spins its sprite and slides back and forth between positionA and positionB, easing
 * each leg and reversing when the leg's timer runs out. Its trigger collider is on only while the
 * pinwheel is on screen. Contact with a hero or monster deals damage, while grenades bounce off
 * and rockets explode; each hit also writes a combat log entry, plays a sound, emits sparks and,
 * except for rockets, applies knockback. Init must run first, because AboutFace, PlayHitSound and
 * EmitSparks all reach through hero and ui.
 */
using UnityEngine;

public class Pinwheel : MonoBehaviour {
	
	public float rotationSpeed;
	public Vector3 positionA;
	public Vector3 positionB;
	public bool movingToA;
	public SmoothStepHelper sshPosition;
	public float timeBetweenPositions;
	public AudioSource hitSound;
	public MyUI ui;
	public int damage;
	public SpriteRenderer mainSprite;
	public AudioSource aboutFaceSound;
	public Hero hero;
	public float attackSpeed;
	/// <summary>
	/// Hex color placed in a rich-text color tag around the localized pinwheel name in every combat
	/// log entry. It is static, so all pinwheels share it.
	/// </summary>
	public static string fontColor = "#bd9574";
	
	/// <summary>
	/// The leg duration is 2 to 4 seconds times attackSpeed, so with attackSpeed 1 a roll of 3
	/// gives a 3 second leg. Size and starting angle are randomized so that pinwheels look
	/// different.
	/// </summary>
	public void Init(Hero newHero) {
		hero = newHero;
		attackSpeed = 1f;
		ui = hero.ui;
		aboutFaceSound.pitch = Random.Range(0.9f, 1.1f);
		timeBetweenPositions = Random.Range(2f, 4f) * attackSpeed;

		float size = Random.Range(0.2f, 0.37f);
		transform.localScale = new Vector3(size, size, 1);
		
		Vector3 temp = mainSprite.transform.localEulerAngles;
		temp.z = Random.Range(0f, 360f);
		mainSprite.transform.localEulerAngles = temp;
		
		// The collider is enabled a tenth of a second later, and only if the pinwheel is visible
		// at that moment.
		Invoke("EnableCollider", 0.1f);
	}
	
	/// <summary>
	/// Keeps the trigger off while the root sprite is not visible, so an off-screen pinwheel cannot
	/// hit anything. OnBecameInvisible turns it off again.
	/// </summary>
	public void EnableCollider() {
		if (GetComponent<SpriteRenderer>().isVisible) {
			GetComponent<PolygonCollider2D>().enabled = true;
		}
	}
	
	/// <summary>
	/// Spins the sprite at rotationSpeed degrees per second, scaled by frame time, then eases the
	/// position along the current leg.
	/// </summary>
	public void Update() {
		Vector3 temp = mainSprite.transform.localEulerAngles;
		temp.z += rotationSpeed*Time.deltaTime;
		mainSprite.transform.localEulerAngles = temp;
		
		// Passing the helper's percentage through SmoothStep slows movement near both ends. For
		// example, 0.5 stays 0.5 while 0.1 becomes 0.028.
		float easedPercentage = Mathf.SmoothStep(0, 1f, sshPosition.GetPercentage());
		if (movingToA) {
			transform.position =  Vector3.Lerp(positionB, positionA, easedPercentage);
		}
		else {
			transform.position =  Vector3.Lerp(positionA, positionB, easedPercentage);
		}
		
		// Once the leg's end time has passed, the direction flips and a new leg starts from the
		// point just reached.
		if (Time.time >= sshPosition.endTime) {
			AboutFace();
		}
	}
	
	/// <summary>
	/// Flipping movingToA swaps the Lerp endpoints in Update, so each new leg starts where the last
	/// one ended. The sound plays only when the main sprite is visible.
	/// </summary>
	public void AboutFace() {
		movingToA = !movingToA;
		sshPosition = SmoothStepHelper.CreateWithDuration(timeBetweenPositions);
		
		if (mainSprite.isVisible) {
			hero.ui.vm.PlaySoundEffect(aboutFaceSound);
		}
	}
	
	/// <summary>
	/// Starts a fresh leg whenever the object is re-enabled, so travel resumes at once.
	/// </summary>
	public void OnEnable() {
		AboutFace();
		Invoke("EnableCollider", 0.1f);
	}
	
	public void OnBecameVisible() {
		Invoke("EnableCollider", 0.1f);
	}
	
	public void OnBecameInvisible() {
		GetComponent<PolygonCollider2D>().enabled = false;
	}
	
	/// <summary>
	/// Both the enter and stay callbacks call this, so it runs on every physics step while
	/// something overlaps. The per-target cooldowns keep that from becoming continuous damage.
	/// Nothing happens while the black screen overlay is active or while the pinwheel is off
	/// screen.
	/// </summary>
	public void ProcessTriggerCollision(Collider2D coll) {
		if ( ((hero.ui.bigBlackScreenOverlay.gameObject.activeSelf))
			|| (!GetComponent<SpriteRenderer>().isVisible)) {
			return;
		}
		
		string fullPinwheelString = "<color="+fontColor+">"+LanguageManager.GetString("Trap_Pinwheel")+"</color>";
		switch (coll.gameObject.tag) {
			case "Hero":
				// The hero field is replaced by the struck hero, so the combat log, sounds and
				// floating text below go through that hero's UI.
				hero = coll.gameObject.GetComponent<Hero>();
				
				// Waypointing heroes are ignored. Otherwise a timestamp of zero means the hero was
				// never hit, and any other timestamp must be at least attackSpeed seconds old.
				// Example: hit at 10.0 and touching again at 10.6 gives 0.6 < 1, so nothing
				// happens until 11.0. The timestamp is stored on the hero, so every pinwheel
				// shares the same cooldown.
				if (hero.isWaypointing || hero.timeLastHitByPinwheel != 0f && !(Time.time - hero.timeLastHitByPinwheel >= 1f*attackSpeed)) {
					return;
				}
				
				hero.timeLastHitByPinwheel = Time.time;
				
				int dealtDamage = 0;
				
				if (hero.isAlive) {
					int amount = damage;
					// Blocking halves the damage, rounding up: damage 5 becomes Ceil(2.5) = 3.
					if (hero.CanBlockExplosion(transform.position)) {
						amount = Mathf.CeilToInt(damage*0.5f);
					}
					// The log and the floating text report the value that DealDamage returns, not
					// the amount requested.
					dealtDamage = hero.DealDamage(amount, ElementType.Physical);
					
					System.Text.StringBuilder s = new System.Text.StringBuilder();
					s.Append(LanguageManager.GetString("Combat_PinwheelStruckYouForXDamage"));
					s.Replace("%PINWHEEL%", fullPinwheelString);
					s.Replace("%NUMBER%", dealtDamage.ToString());
					hero.ui.combatLog.AddEntryWithTextures(s.ToString(), hero.ui.combatLog.pinwheelTexture, null, null);
				}
				
				// Effects appear halfway between the pinwheel and the hero, and they still play
				// when the hero is already dead.
				Vector3 pos = (transform.position + hero.transform.position)*0.5f;
				
				hero.ui.prefabMaster.CreateBloodSplat(pos);
				hero.ui.EmitBloodSplashAtPosition(pos);
				
				PlayHitSound();
				EmitSparks(pos);
				KnockbackObject(hero.gameObject);
				
				if (hero.isAlive) {
					FloatingText.CreateFloatingText(pos, FloatingText.FormatDamageForText(dealtDamage), Color.white, FloatingText.HeroTookDamageFontSize, hero);
				}
			break;
			case "Monster":
				Monster m = coll.gameObject.GetComponent<Monster>();
				
				// Monsters get the same cooldown as heroes, stored on the monster, but there is no
				// waypoint check.
				if (m.timeLastHitByPinwheel != 0f && !(Time.time - m.timeLastHitByPinwheel >= 1f*attackSpeed)) {
					return;
				}
				
				m.timeLastHitByPinwheel = Time.time;
				
				EntityType entityType = EntityTypeHelper.GetEntityTypeFromMonsterType(m.monsterType);
				string monsterNameHighlighted = CombatLog.FormatStringWithColorTag(m.LocalisedNameForCombatLog, entityType);
				
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(LanguageManager.GetString("Combat_PinwheelStruckMonsterNameForXDamage"));
				sb.Replace("%PINWHEEL%", fullPinwheelString);
				sb.Replace("%MONSTER_NAME%", monsterNameHighlighted);
				// Monsters take double damage, and this doubled figure is what the log and
				// floating text show: damage 5 is both dealt and reported as 10.
				sb.Replace("%NUMBER%", (damage*2).ToString());
				hero.ui.combatLog.AddEntryWithTextures(sb.ToString(), hero.ui.combatLog.pinwheelTexture, null, null);
				
				m.DealDamage(damage*2, DamageImpactType.Melee, gameObject, false, null);
				
				PlayHitSound();
				
				Vector3 midPoint = (transform.position + m.transform.position)*0.5f;
				
				EmitSparks(midPoint);
				KnockbackObject(m.gameObject);
				
				FloatingText.CreateFloatingText(midPoint, FloatingText.FormatDamageForText(damage*2), Color.white, FloatingText.DamageDealtFontSize, hero);
				break;
			// Grenades take no damage; they are logged and knocked back, which makes them bounce
			// off.
			case "BaseballGrenade":
				string grenadeString = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Weapon_Grenade"), EntityType.Grenades);
				
				System.Text.StringBuilder theString = new System.Text.StringBuilder();
				theString.Append(LanguageManager.GetString("Combat_YourGrenadeBouncedOffThePinwheel"));
				theString.Replace("%GRENADE%", grenadeString);
				theString.Replace("%PINWHEEL%", fullPinwheelString);
				hero.ui.combatLog.AddEntryWithTextures(theString.ToString(), hero.ui.combatLog.grenadeTexture, null, null);
				
				PlayHitSound();

				Vector3 midPoint2 = (transform.position + coll.transform.position)*0.5f;
				
				EmitSparks(midPoint2);
				KnockbackObject(coll.gameObject);
				break;
			case "RocketLauncherRocket":
				string rocketLauncher = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Weapon_RocketLauncher_10"), EntityType.RocketLauncher);
				
				System.Text.StringBuilder theString2 = new System.Text.StringBuilder();
				theString2.Append(LanguageManager.GetString("Combat_YourRocketLauncherHitThePinwheel"));
				theString2.Replace("%ROCKET_LAUNCHER%", rocketLauncher);
				theString2.Replace("%PINWHEEL%", fullPinwheelString);
				hero.ui.combatLog.AddEntryWithTextures(theString2.ToString(), hero.ui.combatLog.rocketLauncherTexture, null, null);
				
				PlayHitSound();

				Vector3 midPoint3 = (transform.position + coll.transform.position)*0.5f;
				
				EmitSparks(midPoint3);
				// Rockets are not knocked back; they are detonated on contact.
				coll.gameObject.GetComponent<RocketLauncherRocket>().Explode(null);
				break;
			default:
			break;
		}
	}
	
	public void OnTriggerEnter2D(Collider2D coll) {
		ProcessTriggerCollision(coll);
	}
	
	public void OnTriggerStay2D(Collider2D coll) {
		ProcessTriggerCollision(coll);
	}
	
	/// <summary>
	/// The pitch varies between 1 and 1.2 so that repeated hits do not sound identical.
	/// </summary>
	public void PlayHitSound() {
		hitSound.pitch = Random.Range(1f,1.2f);
		hero.ui.vm.PlaySoundEffect(hitSound);
	}
	
	/// <summary>
	/// One spark emitter on the UI is moved to the impact point before each burst of 35 to 45
	/// particles.
	/// </summary>
	public void EmitSparks(Vector3 position) {
		ui.pinwheelSparks.transform.position = position;
		ui.pinwheelSparks.Emit(Random.Range(35,46));
	}
	
	/// <summary>
	/// Pushes the object away from the pinwheel horizontally and always upward. If the pinwheel is
	/// at x 2 and the target at x 1, the 150 to 250 horizontal force becomes negative. The object
	/// must have a Rigidbody2D.
	/// </summary>
	public void KnockbackObject(GameObject go) {
		float horizontalForce = Random.Range(150f, 250f);
		if (transform.position.x >= go.transform.position.x) {
			horizontalForce *= -1;
		}
		float verticalForce = Random.Range(100f, 200f);
		
		go.GetComponent<Rigidbody2D>().AddForce(new Vector2(horizontalForce, verticalForce));
	}
}
