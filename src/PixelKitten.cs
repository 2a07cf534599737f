/*
 * A basket kitten driven by the phase field. It bobs in place until Sacrifice starts a one-second
 * rise, then shakes and squeals for 0.75 seconds, grants every hero extra max health and destroys
 * itself. Each phase is timed by replacing ssh with a new helper and checking IsDone in Update.
 * Init must run first, because it stores hero and the resting height that bobbing returns to.
 */
using UnityEngine;

public class PixelKitten : MonoBehaviour {

	public int phase; // -1 = in the basket; 0 = rising; 1 = floating/squealing
	public Hero hero;
	public float startY;
	public float endY;
	public Vector3 floatingPosition;
	public SmoothStepHelper ssh;
	public SpriteRenderer bodySprite;
	public SpriteRenderer headSprite;
	public SpriteRenderer tailSprite;
	public SpriteRenderer bodyShadowSprite;
	public SpriteRenderer headShadowSprite;
	public SpriteRenderer tailShadowSprite;
	public GameObject gibsPrefab;
	public AudioSource mewSound;
	public AudioSource mewShakeSound;
	public AudioClip deathClip;
	/// <summary>
	/// Resting height captured in Init. Each bob targets a point up to 0.1 above it, so repeated
	/// bobbing does not drift upward.
	/// </summary>
	public float origY;
	
	public void Init(Hero newHero) {
		hero = newHero;
		
		phase = -1;
		
		origY = transform.position.y;
		
		// The integer form of Random.Range excludes its upper bound, so this gives a 50% chance of
		// mirroring the kitten by negating its x scale.
		if (Random.Range(0, 2) == 0) {
			Vector3 s = transform.localScale;
			s.x *= -1;
			transform.localScale = s;
		}
		
		Bob();
		
		GetComponent<PixelKitten>().enabled = true;
	}
	
	/// <summary>
	/// The kitten rises 0.8 to 1.2 units above its current height over one second. The component is
	/// enabled so that Update runs.
	/// </summary>
	public void Sacrifice() {
		phase = 0;
		
		startY = transform.position.y;
		endY = startY + Random.Range(0.8f, 1.2f);
		ssh = SmoothStepHelper.CreateWithDuration(1f);
		
		GetComponent<PixelKitten>().enabled = true;
		mewSound.pitch = Random.Range(0.9f, 1.1f);
		hero.ui.vm.PlaySoundEffect(mewSound);
	}
	
	/// <summary>
	/// Taking the absolute value means a positive or a negative amount both lower the orders. All
	/// six renderers shift together, so the parts and shadows keep the same relative layering.
	/// </summary>
	public void DecreaseSortingOrders(int amount) {
		amount = Mathf.Abs(amount);
		
		bodySprite.sortingOrder -= amount;
		headSprite.sortingOrder -= amount;
		tailSprite.sortingOrder -= amount;
		bodyShadowSprite.sortingOrder -= amount;
		headShadowSprite.sortingOrder -= amount;
		tailShadowSprite.sortingOrder -= amount;
	}
	
	/// <summary>
	/// Each bob starts from the current height, so it continues smoothly from wherever the previous
	/// bob ended.
	/// </summary>
	public void Bob() {
		startY = transform.position.y;
		endY = origY + Random.Range(0f, 0.1f);
		ssh = SmoothStepHelper.CreateWithDuration(Random.Range(0.7f, 1f));
	}
	
	public void Update() {
		switch (phase) {
			case -1: // bob in the basket
				Vector3 pos = transform.position;
				pos.y = Mathf.SmoothStep(startY, endY, ssh.GetPercentage());
				transform.position = pos;
				
				if (ssh.IsDone()) {
					Bob();
				}
				break;
			case 0: // rising toward hero's head
				Vector3 pos2 = transform.position;
				pos2.y = Mathf.SmoothStep(startY, endY, ssh.GetPercentage());
				transform.position = pos2;
				
				if (ssh.IsDone()) {
					// The position reached at the top becomes the fixed centre of the shake.
					phase = 1;
					floatingPosition = transform.position;
					ssh = SmoothStepHelper.CreateWithDuration(0.75f);
					
					mewShakeSound.pitch = Random.Range(1f, 1.1f);
					Squeal();
				}
				break;
			case 1: // shaking and squealing
				// Jitters up to 0.1 units on each axis around the fixed centre each frame, so the
				// offsets never accumulate.
				transform.position = floatingPosition + (Vector3)(new Vector2(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)));
				
				if (ssh.IsDone()) {
					// Every hero gains the bonus, not only the one who owns this basket.
					foreach (Hero h in hero.ui.gameInfo.heroes) {
						h.vibrator.AddVibration(0.5f, 0.15f);
						
						// Max and current health rise by 10. Then DealDamage is called for 1 point
						// with the SacrificialKittens element, and 1 health is added back.
						h.maxHealth += 10;
						h.health += 10;
						h.DealDamage(1, ElementType.SacrificialKittens);
						h.health++;
						
						h.kittensSacrificed++;
						
						if (SettingsManager.Global.savedSettings.allowBlood) {
							h.ui.bloodSplashEffect.transform.position = transform.position;
							h.ui.bloodSplashEffect.Emit(20);
						}
						
						if (Game.IsSignedIntoGameCenter || h.ui.steamManager != null || LocalAchievementManager.Get() != null) {
							// Because this is an exact comparison, the achievement message is sent
							// once, when a hero's ninth kitten is sacrificed, and only if one of
							// the three achievement services is available.
							if (h.kittensSacrificed == 9) {
								h.ui.achievementHelper.SendMessage("MmmTasty");
							}
						}
					}
					
					
					
					GameObject gibs = null;
					if (SettingsManager.Global.savedSettings.allowBlood) {
						hero.ui.prefabMaster.CreateBloodSplat(transform.position).transform.position = transform.position - (Vector3)(new Vector2(0f, 0.25f));
						gibs = Instantiate(gibsPrefab, transform.position, Quaternion.identity) as GameObject;
						hero.levelCreator.AddToCurrentLevel(gibs);
					}
					else {
						ParticleManager.Global.smokePuffs.gameObject.transform.position = transform.position;
						ParticleManager.Global.smokePuffs.Emit(12);
						
						ParticleManager.Global.familyFriendlyHitSparks.gameObject.transform.position = transform.position;
						ParticleManager.Global.familyFriendlyHitSparks.Emit(30);
					}
					
					// The volume scales with the sfx level as 0.25 times a tenth of it, so a level
					// of 8 gives 0.2.
					OneShotAudioPlayer.Global.PlayAudioClip(
						deathClip, 
						0.25f*(hero.ui.vm.sfxLevel*0.1f),
						hero
					);
					
					for (int i = 1; i <= 5; i++) {
						hero.ui.EmitMaxHealthIncreasedSparkles();
					}
					
					string str = "+10 "+LanguageManager.GetString("MassiveGui_MaxHealth_Caps");
					FloatingText.CreateFloatingText(hero.floatingTextSpawnPoint.transform.position, str, Color.white, FloatingText.HealthReceivedFontSize, hero);
					
					hero.ui.vm.PlaySoundEffect(hero.maxHealthIncreaseSound);
					
					// Gibs exist only when blood is allowed. Each of their Rigidbody2D pieces is
					// flung sideways by up to 50 and upward by 50 to 100.
					if (gibs) {
						Rigidbody2D[] pieces = gibs.GetComponentsInChildren<Rigidbody2D>();
						for (int i = 0; i < pieces.Length; i++) {
							Component piece = pieces[i];
							Vector2 force = new Vector2(Random.Range(-50f, 50f), Random.Range(50f, 100f));
							piece.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(force, piece.transform.position);
						}
					}
					
					hero.ui.combatLog.AddEntry(LanguageManager.GetString("Combat_YouSacrificedAKittenAndGained"));
					
					// Destroying the object also ends the self-rescheduling Squeal loop.
					Destroy(gameObject);
				}
				break;
		}
	}
	
	/// <summary>
	/// Calls itself every 0.11 seconds and raises the pitch by 0.03 each time. During the 0.75
	/// second shake it plays about seven times, so a starting pitch of 1.05 ends near 1.26.
	/// </summary>
	public void Squeal() {
		mewShakeSound.pitch += 0.03f;
		hero.ui.vm.PlaySoundEffect(mewShakeSound);
		
		Invoke("Squeal", 0.11f);
	}
}
