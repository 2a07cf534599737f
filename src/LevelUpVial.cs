/*
 * Plays the sequence of a hero drinking a level-up vial, then applies the vial's reward.
 * SetVialType picks which liquid and bubbles objects are used. Consume records start positions,
 * aims the hero beside the vial and enables the component. Update then steps through
 * LevelUpVialState, with each step timed by a fresh ssh: the cork is launched, the straw is moved
 * over and pushed in, and the liquid drains in three sips. After the last sip, Invoke chains raise
 * max health or attack power one point at a time, or upgrade a random passive, and then clear
 * hero.drinkingVial and respawn mobs.
 */
using UnityEngine;

public class LevelUpVial : MonoBehaviour {

	public GameObject cork;
	public GameObject liquid;
	public GameObject straw;
	public GameObject strawTopPoint;
	public GameObject strawTop;
	public ParticleSystem bubbles;
	public GameObject strawInsertionPoint;
	
	public LevelUpVialType vialType;
	public ParticleSystem heartBubbles;
	public ParticleSystem attackPowerBubbles;
	public ParticleSystem mysteryBubbles;
	public GameObject liquidHearts;
	public GameObject liquidAttackPower;
	public GameObject liquidMystery;

	public AudioSource corkPopSound;
	public AudioSource sippingSound;

	public LevelUpVialState state;
	public SmoothStepHelper ssh;

	public Vector3 corkOrigPosition;
	public Vector3 corkTargetPosition;

	public Hero hero;

	public Vector3 strawOrigPosition;

	public float liquidOrigScale;

	public float heroOrigX;
	public float heroTargetX;

	public int healthPointsToAdd;
	public int healthPointsAdded;
	public OldMan1 oldMan;

	public int heroOrigMaxHealth;
	public int heroNewMaxHealth;

	public int damageToAdd;
	public int heroOrigBaseDamage;
	public int heroNewBaseDamage;

	public bool hasBeenConsumed;

	public AudioSource attackPowerIncreasedSound;

	public string[] mysteryMessages;
	public AudioSource mysteryUpgradeSound;

	public GameObject redSoulPrefab;
	public GameObject greenSoulPrefab;
	public GameObject purpleSoulPrefab;

	public int heroOrigMysteryVialMultiplier;


	public void SetVialType (LevelUpVialType newVialType) {
		this.vialType = newVialType;
		switch (newVialType) {
			case LevelUpVialType.MaxHealth:
				this.liquid = liquidHearts;
				this.bubbles = heartBubbles;
				break;
			case LevelUpVialType.AttackPower:
				this.liquid = liquidAttackPower;
				this.bubbles = attackPowerBubbles;
				break;
			case LevelUpVialType.Mystery:
				this.liquid = liquidMystery;
				this.bubbles = mysteryBubbles;
				break;
		}
		// For a type outside the three cases, the liquid and bubbles that were already assigned
		// are the ones activated.
		this.liquid.SetActive(true);
		this.bubbles.gameObject.SetActive(true);
	}

	public void Start () {
		SetVialType(this.vialType);
	}

	public void Consume (Hero newHero) {
		// Disabling the collider keeps the vial from being triggered again while it is being
		// drunk.
		GetComponent<BoxCollider2D>().enabled = false;
		this.state = LevelUpVialState.Uncorking;
		this.corkOrigPosition = cork.transform.position;
		this.corkTargetPosition = corkOrigPosition + new Vector3(0, 0.4f, 0);

		this.ssh = SmoothStepHelper.CreateWithDuration(1);

		this.hero = newHero;
		// hero.drinkingVial links the hero to this vial until a reward step sets it back to null.
		this.hero.drinkingVial = GetComponent<LevelUpVial>();
		GetComponent<Rigidbody2D>().isKinematic = true;

		this.strawOrigPosition = this.straw.transform.position;

		this.liquidOrigScale = this.liquid.transform.localScale.y;

		this.heroOrigX = this.hero.transform.position.x;
		// The hero ends 0.610821 units from the vial, on whichever side it already stands; for
		// example, a hero at x 5 next to a vial at x 3 targets x 3.610821.
		this.heroTargetX = transform.position.x + (this.hero.transform.position.x >= transform.position.x ? 0.610821f : -0.610821f);

		// Flips the hero to face the vial: a hero on the right with a positive x scale is flipped
		// to negative, and a hero on the left with a negative scale is flipped to positive.
		if (this.hero.transform.position.x >= transform.position.x && this.hero.transform.localScale.x >= 0) {
			this.hero.GetComponent<ObjectIsFlipping>().FlipToNegative();
		}
		else if (this.hero.transform.position.x < transform.position.x && this.hero.transform.localScale.x < 0) {
			this.hero.GetComponent<ObjectIsFlipping>().FlipToPositive();
		}

		GetComponent<LevelUpVial>().enabled = true;
	}

	public void Update () {
		Vector3 pos;
		Vector3 strawPos;

		switch (this.state) {
			case LevelUpVialState.Uncorking:

				// Uncorking lasts a single frame. The cork gets a new Rigidbody2D whose velocity
				// reaches a point 0.6 up and up to 0.5 to either side in 0.6 seconds, and then the
				// state moves straight on to LiningUpStraw.
				Vector3 result = BaseballGrenade.GetDesiredVelocity(this.cork.transform.position, this.cork.transform.position + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0.6f, 0), 0.6f);
				this.cork.GetComponent<LevelUpVialCork>().Init(this.hero);
				this.cork.AddComponent<Rigidbody2D>();
				this.cork.GetComponent<Rigidbody2D>().angularDrag = 0.25f;
				this.cork.GetComponent<Rigidbody2D>().inertia = 0.1f;
				this.cork.GetComponent<Rigidbody2D>().velocity = result;
				this.cork.GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(-180f, 180f);
				this.cork.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects4";
				this.cork.GetComponent<SpriteRenderer>().sortingOrder = 10;
				this.hero.ui.vm.PlaySoundEffect(this.corkPopSound);

				this.ssh = SmoothStepHelper.CreateWithDuration(0.666f);
				this.straw.transform.position = this.hero.transform.position;
				// When the hero stands on the right, the straw and its top are mirrored by
				// negating their z angles.
				if (this.hero.transform.position.x >= transform.position.x) {
					Vector3 strawAngle = this.straw.transform.localEulerAngles;
					strawAngle.z *= -1;
					this.straw.transform.localEulerAngles = strawAngle;
					Vector3 strawTopAngle = this.strawTop.transform.localEulerAngles;
					strawTopAngle.z *= -1;
					this.strawTop.transform.localEulerAngles = strawTopAngle;
				}
				PositionStrawTop();
				this.straw.SetActive(true);
				this.strawTop.SetActive(true);

				this.state = LevelUpVialState.LiningUpStraw;
				break;
			case LevelUpVialState.LiningUpStraw:

				// The straw slides from the hero to the insertion point while the hero walks from
				// heroOrigX to heroTargetX, both on the same 0.666 second timer.
				this.straw.transform.position = Vector3.Lerp(this.hero.transform.position, this.strawInsertionPoint.transform.position, Mathf.SmoothStep(0, 1, this.ssh.GetPercentage()));
				PositionStrawTop();
				
				// The hero is moved only while it still points at a vial; once drinkingVial is
				// null, it stays where it is.
				if (this.hero.drinkingVial != null) {
					pos = this.hero.transform.position;
					pos.x = Mathf.SmoothStep(this.heroOrigX, this.heroTargetX, this.ssh.GetPercentage());
					this.hero.transform.position = pos;
				}

				if (this.ssh.IsDone()) {
					this.ssh = SmoothStepHelper.CreateWithDuration(0.666f);
					this.strawTop.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects3";
					this.state = LevelUpVialState.InsertingStraw;
				}
				break;
			case LevelUpVialState.InsertingStraw:
				strawPos = this.straw.transform.position;
				// Pushes the straw down from the insertion point's height to the height it had
				// before Consume, keeping its current x.
				strawPos.y = Mathf.SmoothStep(this.strawInsertionPoint.transform.position.y, this.strawOrigPosition.y, this.ssh.GetPercentage());
				this.straw.transform.position = strawPos;
				PositionStrawTop();
				if (this.ssh.IsDone()) {
					// Bubbles stop once the straw is in. Each of the three drinking steps then
					// plays a sip sound and shrinks the liquid by a third of its original y scale.
					this.bubbles.enableEmission = false;
					this.ssh = SmoothStepHelper.CreateWithDuration(0.666f);
					this.hero.ui.vm.PlaySoundEffect(this.sippingSound);
					this.state = LevelUpVialState.Drinking1;
				}
				break;
			case LevelUpVialState.Drinking1:

				pos = this.liquid.transform.localScale;
				// For example, an original y scale of 1 falls to 0.66, then to 0.33, then to 0
				// across Drinking1 to Drinking3.
				pos.y = Mathf.SmoothStep(this.liquidOrigScale, this.liquidOrigScale * 0.66f, this.ssh.GetPercentage());
				this.liquid.transform.localScale = pos;

				if (this.ssh.IsDone()) {
					this.ssh = SmoothStepHelper.CreateWithDuration(0.666f);
					this.hero.ui.vm.PlaySoundEffect(this.sippingSound);
					this.state = LevelUpVialState.Drinking2;
				}
				break;
			case LevelUpVialState.Drinking2:
				pos = this.liquid.transform.localScale;
				pos.y = Mathf.SmoothStep(this.liquidOrigScale * 0.66f, this.liquidOrigScale * 0.33f, this.ssh.GetPercentage());
				this.liquid.transform.localScale = pos;

				if (this.ssh.IsDone()) {
					this.ssh = SmoothStepHelper.CreateWithDuration(0.666f);
					this.hero.ui.vm.PlaySoundEffect(this.sippingSound);
					this.state = LevelUpVialState.Drinking3;
				}
				break;
			case LevelUpVialState.Drinking3:
				pos = this.liquid.transform.localScale;
				pos.y = Mathf.SmoothStep(this.liquidOrigScale * 0.33f, 0, this.ssh.GetPercentage());
				this.liquid.transform.localScale = pos;

				if (this.ssh.IsDone()) {
					this.strawTop.GetComponent<SpriteRenderer>().sortingLayerName = "GroundObjects3";

					switch (this.vialType) {
						case LevelUpVialType.MaxHealth:
							// IncreaseMaxHealth counts healthPointsToAdd down one point per call;
							// the original and new totals are kept for the final log message.
							healthPointsToAdd = Random.Range(1, 6); // Returns 1, 2, 3, 4, or 5
							this.heroOrigMaxHealth = this.hero.maxHealth;
							this.heroNewMaxHealth = this.hero.maxHealth + this.healthPointsToAdd;
							Invoke("IncreaseMaxHealth", 0.3f);
							break;
						case LevelUpVialType.AttackPower:
							damageToAdd = Random.Range(1, 4); // Returns 1, 2, or 3
							this.heroOrigBaseDamage = this.hero.baseDamage;
							this.heroNewBaseDamage = this.hero.baseDamage + this.damageToAdd;
							Invoke("IncreaseAttackPower", 0.3f);

							break;
						case LevelUpVialType.Mystery:
							// mysteryVialMultiplier is forced to 1 only around
							// UpgradeRandomPassive and then restored. Of the returned messages,
							// [0] becomes floating text and [1] becomes a combat log entry.
							this.heroOrigMysteryVialMultiplier = this.hero.mysteryVialMultiplier;
							this.hero.mysteryVialMultiplier = 1;
							this.mysteryMessages = this.hero.passives.UpgradeRandomPassive();
							this.hero.mysteryVialMultiplier = this.heroOrigMysteryVialMultiplier;
							Invoke("ShowMysteryMessages", 0.3f);
							break;
					}
					hasBeenConsumed = true;
					// Disabling the component stops Update from re-running the final step once the
					// reward has been scheduled.
					GetComponent<LevelUpVial>().enabled = false;
				}
				break;
		}
	}

	public void ShowMysteryMessages () {
		FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, this.mysteryMessages[0], Color.white, FloatingText.HealthReceivedFontSize, this.hero);
		this.hero.ui.vm.PlaySoundEffect(this.mysteryUpgradeSound);
		// The combat log message and the mob respawn both fire one second after the floating text.
		Invoke("HaveOldManTalkAboutMysteryUprade", 1);
		Invoke("RespawnMobs", 1);
	}

	public void HaveOldManTalkAboutMysteryUprade () {
		this.hero.drinkingVial = null;
		this.hero.ui.combatLog.AddEntry(this.mysteryMessages[1]);
	}

	public void PositionStrawTop () {
		this.strawTop.transform.position = this.strawTopPoint.transform.position;
	}

	public void RespawnMobs () {
		FlagBanner.RespawnMobs(this.hero);
	}
		
	public void IncreaseMaxHealth () {
		// If the hero has died, the chain stops and only the drinkingVial link is cleared.
		if (this.hero.isAlive) {
			this.hero.maxHealth += 1;
			// Each point also refills health to the new maximum and adds the refilled amount to
			// healthRecovered; for example, health 7 of 10 becomes max 11, the stat gains 4, and
			// health becomes 11.
			this.hero.stats.healthRecovered += (this.hero.maxHealth - this.hero.health);
			this.hero.health = this.hero.maxHealth;

			this.healthPointsAdded ++;
			this.healthPointsToAdd --;

			this.hero.ui.vm.PlaySoundEffect(this.hero.maxHealthIncreaseSound);
			this.hero.ui.EmitMaxHealthIncreasedSparkles();
			FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, "+1 " + LanguageManager.GetString("MassiveGui_MaxHealth_Caps"), Color.white, FloatingText.HealthReceivedFontSize, this.hero);

			// Repeats every 0.2 seconds until healthPointsToAdd reaches zero, so a gain of 3 takes
			// three calls.
			if (this.healthPointsToAdd > 0) {
				Invoke("IncreaseMaxHealth", 0.2f);
			} else {
				this.hero.drinkingVial = null;
				// The reported number is the full planned gain, taken from the totals stored when
				// the reward was chosen.
				int num = heroNewMaxHealth - heroOrigMaxHealth;
				this.hero.ui.combatLog.AddEntry(LanguageManager.GetString("Vial_YouGainedXMaximumHealth").Replace("%NUMBER%", num.ToString()));
				Invoke("RespawnMobs", 1);
			}
		} else {
			this.hero.drinkingVial = null;
		}
	}

	public void IncreaseAttackPower () {
		if (this.hero.isAlive) {
			this.hero.baseDamage ++;
			this.hero.ui.EmitAttackPowerIncreasedSparkles();
			this.hero.ui.vm.PlaySoundEffect(this.attackPowerIncreasedSound);
			FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, "+1 " + LanguageManager.GetString("Vial_AttackPower"), Color.white, FloatingText.HealthReceivedFontSize, this.hero);
			this.damageToAdd --;

			if (this.damageToAdd > 0) {
				Invoke("IncreaseAttackPower", 0.2f);
			} else {
				// Unlike the health chain, drinkingVial is cleared in the delayed log step, 0.333
				// seconds after the last point.
				Invoke("HaveOldManTalkAboutAttackPower", 0.333f);
				Invoke("RespawnMobs", 1);
			}
		} else {
			this.hero.drinkingVial = null;
		}
	}

	public void HaveOldManTalkAboutAttackPower () {
		this.hero.drinkingVial = null;
		int num = heroNewBaseDamage - heroOrigBaseDamage;
		this.hero.ui.combatLog.AddEntry(LanguageManager.GetString("Vial_YouGainedXAttackPower").Replace("%NUMBER%", num.ToString()));
	}
}
