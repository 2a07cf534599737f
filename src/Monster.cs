/*
 * Drives a common enemy's life cycle on top of Creature: setup and optional elite promotion at
 * spawn, reactions to spotting and touching the hero, taking damage, and the death sequence that
 * scatters rewards and debris. InitMonster is the entry point once a monster is placed. It runs
 * the subtype Init, registers the object with the level, may promote it to elite, and then calls
 * the instance Init, which marks it alive and picks a facing. DealDamage lowers health, plays hit
 * feedback and refreshes the blood sprite, and while isAlive is true it hands off to Slay at zero
 * health; a Zaerie instead falls and starts its own explosion countdown. Slay ends with Destroy,
 * so gibs are first moved under the monster's parent, and loot, flail parts and flames are
 * registered with the current level. MakeLootFly is the shared launcher that gives coins, hearts,
 * keys, gibs and flail pieces a tag-dependent impulse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

[Serializable]
public class Monster : Creature {
    /// <summary>
    /// Items held by the monster until it dies. AddLoot hides each one and parents it here, and
    /// Slay reactivates and launches every non-null entry.
    /// </summary>
    public List<GameObject> loots = new List<GameObject>();
    public GameObject bloodSplashPrefab;
    public GameObject bloodExplosionPrefab;
    public AudioClip deathSound;

    public GameObject heartPrefab;
    public MonsterType monsterType;
    public int level;
    public GameObject gibs;
    /// <summary>
    /// Created in Start as a child of this monster when gibs is set. Slay moves it under the
    /// monster's parent before Destroy, so the gibs are not destroyed together with the body.
    /// </summary>
    public GameObject spawnedGibContainer;
    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// Four damage stages chosen by UpdateSpriteForBlood by health ratio. All four must be
    /// assigned, or the body sprite never changes.
    /// </summary>
    public Sprite sprite_blood0;
    public Sprite sprite_blood1;
    public Sprite sprite_blood2;
    public Sprite sprite_blood3;
    public SpriteRenderer headRenderer;
    public Sprite headSprite;
    public Sprite headBloodSprite;
    /// <summary>
    /// Overwritten on every DealDamage call, so it holds the most recent source of damage.
    /// </summary>
    public GameObject lastDamageDealer;
    public AudioSource hitAudioSource;
    public GameObject monsterBodyCheck;    
    public GameObject futureFloorCheck;
    public float baseMoveSpeed;
    public AudioSource exclamationSound;
    /// <summary>
    /// Time.time of the last Exclaim call. Init sets it to -2 so that, with a 2-second cooldown, an
    /// exclamation is allowed from time 0 onward.
    /// </summary>
    public float timeLastExclaimed;
    /// <summary>
    /// Anchor above the head. Exclamation marks spawn 0.2 units above it, and elite promotion
    /// raises it by 0.43 in local space.
    /// </summary>
    public GameObject redArrowPosition;

    [Header("Is Stunned?")]
    public MonsterIsStunned monsterIsStunned;

    // Elite Monster stuff
    public bool isElite;
    /// <summary>
    /// Optional elite visuals. During promotion the glow is switched on and the neck is scaled by
    /// 1.5, each only if it is assigned.
    /// </summary>
    public SpriteRenderer eliteGlow;
    public GameObject neck;
    /// <summary>
    /// Promotion activates this bar without a null check, so it must be set on any prefab that can
    /// become elite.
    /// </summary>
    public CreatureHealthBar eliteHealthBar;
    /// <summary>
    /// When set, Slay unlocks this chest, stops its boss particles, emits a 100-particle burst,
    /// plays its sound and shows its glow.
    /// </summary>
    public TreasureChest eliteChest;
    /// <summary>
    /// Forces elite promotion in InitMonster and bypasses canBeElite, the room count and the 10%
    /// roll. The Boss and Zaerie exclusions still apply.
    /// </summary>
    public bool isForFinale = false;


    /// <summary>
    /// If the monster already burns, no new flames are created. The existing CreatureOnFire only
    /// receives InvokeFlameOff and keeps its original damage, and dotDamage is ignored.
    /// </summary>
    public void ApplyFireDot(int dotDamage, Hero h) {
        if (this.onFire != null) {
            this.onFire.InvokeFlameOff();
        } else {
            CreatureOnFire flames = GameObject.Instantiate(h.ui.prefabMaster.creatureOnFire).GetComponent<CreatureOnFire>();
            flames.damage = dotDamage;

            // Parenting to the sprite renderer keeps the flames on the body and makes them share
            // its flip. A zero local position centres them on it.
            flames.transform.parent = this.spriteRenderer.transform;
            flames.transform.localPosition = Vector3.zero;

            // Both links are set before FlameOn runs. Slay later reads onFire to char burning gibs
            // and to hand the flames over to the level before the monster is destroyed.
            this.onFire = flames;
            flames.creature = this;
            flames.FlameOn(h); // FlameOn sets isOnFire to true
        }
    }

    /// <summary>
    /// Order matters here. The subtype Init runs first, elite scaling then changes maxHealth and
    /// health, and the instance Init runs last; it marks the monster alive only if health is
    /// positive.
    /// </summary>
    public static void InitMonster(Monster monster, Hero hero, bool canBeElite) {
        bool zaerieIsPresent = false;

        // Types with no case here, such as Bat or Slime, get no subtype Init. A Zaerie is flagged
        // so that it can never become elite.
        switch (monster.monsterType) {
            case MonsterType.Archer:
                monster.GetComponent<Archer>().Init(hero);
                break;
            case MonsterType.Bloat:
                monster.GetComponent<Bloat>().Init(hero);
                break;
            case MonsterType.Conductor:
                monster.GetComponent<Conductor>().Init(hero);
                break;
            case MonsterType.FireMage:
                monster.GetComponent<FireMage>().Init(hero);
                break;
            case MonsterType.Leaper:
                monster.GetComponent<Leaper>().Init(hero);
                break;
            case MonsterType.Ogre:
                monster.GetComponent<Ogre>().Init(hero);
                break;
            case MonsterType.Zaerie:
                monster.GetComponent<Zaerie>().Init(hero);
                zaerieIsPresent = true;
                break;
            case MonsterType.FlailKnight:
                monster.GetComponent<FlailKnight>().Init(hero);
                break;
            case MonsterType.Feeler:
                monster.GetComponent<Feeler>().Init(hero);
                break;
            case MonsterType.Shade:
                monster.GetComponent<Shade>().Init(hero);
                break;
        }

        hero.levelCreator.AddToCurrentLevel(monster.gameObject);

        bool useMonsterLevels = Game.Global.useMonsterLevels;

        // Any one of these three conditions forces promotion and skips the room and chance gates
        // below, as well as canBeElite.
        bool makeThisMonsterElite = hero.ui.devConsole.forceElites || monster.isForFinale || ChallengeManager.Get().currentChallenge.type == ChallengeType.EliteChallenge;

        if (canBeElite || makeThisMonsterElite) {
            // A natural elite needs at least three rooms, counting rooms created this run plus
            // rooms cleared in the previous game. It then needs a roll of at most 0.1 on [0, 1],
            // roughly a 10% chance.
            if ((hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame) >= 3 || makeThisMonsterElite) {
                if (UnityEngine.Random.Range(0, 1f) <= 0.1f || makeThisMonsterElite) {
                    if (monster.GetComponent(typeof(Boss)) == null) {
                        if (!zaerieIsPresent) {
                            monster.isElite = true;

                            if (monster.neck != null) {
                                monster.neck.transform.localScale *= 1.5f;
                            }

                            if (monster.eliteGlow != null) {
                                monster.eliteGlow.gameObject.SetActive(true);
                            }

                            // Damage doubles and max health becomes nine times as large, with
                            // current health refilled to match. For example, 20 max health becomes
                            // 180 and health is set to 180.
                            monster.baseDamage *= 2;
                            monster.maxHealth *= 9;
                            monster.health = monster.maxHealth;
                            monster.eliteHealthBar.gameObject.SetActive(true);

                            // The arrow anchor and the floating text origin are both raised by
                            // 0.43. Vector3 is a struct, so each position is copied, edited and
                            // written back.
                            Vector3 monsterRedArrowPosition = monster.redArrowPosition.transform.localPosition;
                            monsterRedArrowPosition.y = monsterRedArrowPosition.y + 0.43f;
                            monster.redArrowPosition.transform.localPosition = monsterRedArrowPosition;

                            Vector3 monsterFloatingTextSpawnPoint = monster.floatingTextSpawnPoint.transform.localPosition;
                            monsterFloatingTextSpawnPoint.y = monsterFloatingTextSpawnPoint.y + 0.43f;
                            monster.floatingTextSpawnPoint.transform.localPosition = monsterFloatingTextSpawnPoint;
                        }
                    }
                }
            }
        }

        // This stacks with elite scaling. An elite with 20 base max health ends at 20 × 9 × 9 =
        // 1620, again with health refilled.
        if (hero.ui.devConsole.tankyMonsters) {
            monster.maxHealth *= 9;
            monster.health = monster.maxHealth;
        }

        monster.Init(hero);
    }

    /// <summary>
    /// Builds the gib set once at spawn and parents it to the monster so it travels with the
    /// monster until Slay releases it.
    /// </summary>
    public void Start() {
        if (this.gibs != null) {
            this.spawnedGibContainer = Instantiate(this.gibs, this.transform.position, Quaternion.identity);
            this.spawnedGibContainer.transform.parent = this.transform;
        }
    }

    /// <summary>
    /// Instance setup, called by InitMonster after any elite scaling. It gives fire and exclamation
    /// timers a past time so neither cooldown blocks the first event.
    /// </summary>
    public void Init(Hero newHero) {
        this.timeLastExclaimed = -2f;
        this.timeLastHitByFire = -2f;

        // isAlive is only raised here and never cleared. A monster that arrives with zero or less
        // health keeps its previous flag.
        if (this.health > 0) {
            this.isAlive = true;
        }

        // Randomly scale monster sideways so enemies can be either left or right-facing
        Vector3 tmpScale = this.transform.localScale;
        // Random.Range with int arguments excludes the maximum, so this is a fair choice between 1
        // and -1. Any earlier X magnitude is replaced by 1.
        tmpScale.x = (UnityEngine.Random.Range(0, 2) == 0) ? 1 : -1;
        this.transform.localScale = tmpScale;

        this.hero = newHero;

        // Activates the object in case it was spawned inactive. Init therefore also serves to wake
        // pooled or hidden monsters.
        if (!this.gameObject.activeSelf) {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Any physical contact between a monster and a stealthed hero ends the stealth. Collisions
    /// with other objects are ignored.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.CompareTag("Hero")) {
            Hero hero = coll.gameObject.GetComponent<Hero>();

            if (hero.isStealthed) {
                hero.stealthComponent.Unstealth();
            }
        }
    }

    /// <summary>
    /// Shows an exclamation mark, plays a sound, makes most monsters hop and logs a spotted
    /// message, limited by a per-type cooldown.
    /// </summary>
    public void Exclaim() {
        float cooldown = 0f;

        Feeler f = (Feeler)GetComponent(typeof(Feeler));
        if (f != null) {
            cooldown = 1.5f;
        } else {
            cooldown = 2f;
        }

        // The timestamp at the end is written on every call, even when this block is skipped.
        // Calls that come closer together than the cooldown keep postponing the next exclamation.
        if (Time.time >= this.timeLastExclaimed + cooldown) {
            Vector3 exclamationPosition = this.redArrowPosition.transform.position + new Vector3(0f, 0.2f, 0f);
            GameObject exclamationPoint = Instantiate(this.hero.ui.prefabMaster.monsterExclamation, exclamationPosition, Quaternion.identity);
            // Registered with the current level, and linked back to this monster so the mark can
            // refer to the monster that spawned it.
            hero.levelCreator.AddToCurrentLevel(exclamationPoint);
            exclamationPoint.GetComponent<MonsterExclamation>().monster = this;

            exclamationSound.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
            hero.ui.vm.PlaySoundEffect(exclamationSound);

            // Zaerie and Feeler stay put. Every other monster gets an upward push of 125 to 135
            // units of force.
            if (GetComponent(typeof(Zaerie)) == null && f == null) {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, UnityEngine.Random.Range(125f, 135f)));
            }

            EntityType monsterType = EntityTypeHelper.GetEntityTypeFromMonsterType(this.monsterType);
            string monsterColor = CombatLog.GetHexColorFromEntityType(monsterType);
            CombatLog cl = this.hero.ui.combatLog;

            StringBuilder sb = new StringBuilder();
            // Russian picks a gendered string, and gender value 0 is handled the same as Male.
            // Every other language uses one shared key.
            if (LanguageManager.Global.currentLanguage == Language.Russian) {
                if (this.gender == Gender.Male || (int) this.gender == 0) {
                    sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameSpottedYou_Male"));
                } else if (this.gender == Gender.Female) {
                    sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameSpottedYou_Female"));
                }
            } else {
                sb.Append(LanguageManager.GetString("Combat_MonsterNameSpottedYou"));
            }
            // The %MONSTER_NAME% token is replaced by the GameObject name, wrapped in a rich-text
            // color tag chosen by entity type.
            sb.Replace("%MONSTER_NAME%", "<color=" + monsterColor + ">" + this.gameObject.name + "</color>");
            string newEntryText = sb.ToString();
            // An entry identical to the last line is not added again, for example when two
            // monsters with the same name spot the hero back to back.
            if (cl.GetLastEntry() != newEntryText) {
                cl.AddEntryWithTextures(newEntryText, cl.GetTextureFromEntityType(monsterType, 0), cl.monsterExclaimTexture, cl.heroTextureLeft);
            }
        }

        this.timeLastExclaimed = Time.time;
    }

    /// <summary>
    /// Loot is hidden and parented so it travels with the monster unseen. Slay later reactivates it
    /// and throws it.
    /// </summary>
    public void AddLoot(GameObject loot) {
        loot.SetActive(false);
        loot.transform.parent = this.transform;
        this.loots.Add(loot);
    }

    /// <summary>
    /// The horizontal force is a random value from -120 to 120 times 1 to 2, so up to ±240; for
    /// example, -100 × 1.5 = -150. The tag sets the vertical force and scales x. Unlisted tags keep
    /// y at 0 and only slide sideways, and objects without a Rigidbody2D are left untouched.
    /// </summary>
    public static void MakeLootFly(GameObject lootObject, GameObject explosionProducer = null) {
        Rigidbody2D lootBody = lootObject.GetComponent<Rigidbody2D>();

        if (lootBody != null) {
            float xForce = UnityEngine.Random.Range(-120f, 120f) * UnityEngine.Random.Range(1f, 2f);
            float yForce = 0f;

            switch (lootObject.tag) {
                case "Gib":
                    yForce = UnityEngine.Random.Range(450f, 550f);
                    break;
                case "Coin":
                    xForce *= 0.8f;
                    yForce = UnityEngine.Random.Range(150f, 200f);
                    break;
                case "Heart":
                    xForce *= 0.8f;
                    yForce = UnityEngine.Random.Range(125f, 150f);
                    break;
                case "SmallKey":
                    xForce *= 2f;
                    yForce = UnityEngine.Random.Range(400f, 500f);
                    break;
                case "FlailKnightBall":
                    xForce *= 0.8f;
                    yForce = UnityEngine.Random.Range(200f, 250f);
                    break;
                case "FlailKnightLink":
                    xForce *= 0.8f;
                    yForce = UnityEngine.Random.Range(200f, 250f);
                    break;
            }

            // A producer object named exactly Bloat doubles both components. For example, a coin
            // at (-120, 180) becomes (-240, 360).
            if (explosionProducer && explosionProducer.name == "Bloat") {
                xForce *= 2;
                yForce *= 2;
            }

            // The force is applied at the object's own position, so it adds no torque.
            lootBody.AddForceAtPosition(new Vector2(xForce, yForce), lootObject.transform.position);
        }
    }

    public EntityType GetEntityType() {
        return EntityTypeHelper.GetEntityTypeFromMonsterType(this.monsterType);
    }

    /// <summary>
    /// Does nothing when blood is disabled in the settings or any stage sprite is missing.
    /// Otherwise it is called after each hit by DealDamage.
    /// </summary>
    public void UpdateSpriteForBlood() {
        if (SettingsManager.Global.savedSettings.allowBlood) {
            if (this.spriteRenderer != null && this.sprite_blood0 != null && this.sprite_blood1 != null && this.sprite_blood2 != null && this.sprite_blood3 != null) {
                // Multiplying by 1f forces float division. With 90 max health, 60 gives 0.667 and
                // selects blood1, 30 gives 0.333... and selects blood2, and 29 selects blood3.
                // Only exactly full health shows blood0.
                float healthPercent = (this.health * 1f) / this.maxHealth;

                Sprite spriteToChangeTo = null;

                if (this.health == this.maxHealth) {
                    spriteToChangeTo = this.sprite_blood0;
                } else if (healthPercent >= 0.666f) {
                    spriteToChangeTo = this.sprite_blood1;
                } else if (healthPercent >= 0.333f) {
                    spriteToChangeTo = this.sprite_blood2;
                } else {
                    spriteToChangeTo = this.sprite_blood3;

                    // Only the lowest stage swaps the head sprite, and this method never swaps it
                    // back. headRenderer must be set whenever headBloodSprite is.
                    if (this.headBloodSprite != null) {
                        this.headRenderer.sprite = this.headBloodSprite;
                    }
                }

                this.spriteRenderer.sprite = spriteToChangeTo;
            }
        }
    }

    /// <summary>
    /// Death sequence. It unlocks any elite chest, logs the kill, drops coins, health, loot and
    /// souls, releases gibs and type-specific debris, and then destroys the monster.
    /// </summary>
    public void Slay(DamageImpactType impactType) {
        // Process variables specific to making an Elite room
        if (eliteChest != null) {
            eliteChest.lockedByElite = false;
            eliteChest.bossParticles.enableEmission = false;
            eliteChest.bossParticlesFinale.Emit(100);
            hero.ui.vm.PlaySoundEffect(eliteChest.unbossedSound);
            eliteChest.unbossedGlow.gameObject.SetActive(true);
        }

        // Snaps the X scale to ±1 while keeping its sign. The later facing check for gib limbs
        // reads only this sign.
        if (this.transform.localScale.x >= 0f) {
            Vector3 localScale = this.transform.localScale;
            localScale.x = 1f;
            this.transform.localScale = localScale;
        } else {
            Vector3 localScale = this.transform.localScale;
            localScale.x = -1f;
            this.transform.localScale = localScale;
        }

        // Cleared early so the isAlive check in DealDamage cannot start a second death for this
        // monster.
        this.isAlive = false;

        // The kill is credited to this.hero, which DealDamage replaces with the attacking hero
        // when one is given.
        this.hero.stats.enemiesSlain++;

        EntityType monsterType = EntityTypeHelper.GetEntityTypeFromMonsterType(this.monsterType);
        string monsterColor = CombatLog.GetHexColorFromEntityType(monsterType);

        StringBuilder sb = new StringBuilder();
        if (LanguageManager.Global.currentLanguage == Language.Russian) {
            if (this.gender == Gender.Male || (int) this.gender == 0) {
                sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameHasBeenSlain_Male"));
            } else if (this.gender == Gender.Female) {
                sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameHasBeenSlain_Female"));
            }
        } else {
            sb.Append(LanguageManager.GetString("Combat_MonsterNameHasBeenSlain"));
        }
        sb.Replace("%MONSTER_NAME%", "<color=" + monsterColor + ">" + this.gameObject.name + "</color>");
        // Logs the kill with skull icons on both sides of the monster's icon.
        this.hero.ui.combatLog.AddEntryWithTextures(sb.ToString(),
            this.hero.ui.combatLog.skullTexture, this.hero.ui.combatLog.GetTextureFromEntityType(monsterType, 0), this.hero.ui.combatLog.skullTexture);

        // Blood effect
        if (SettingsManager.Global.savedSettings.allowBlood) {
            // Reuses one shared particle system: it is moved to the body and emits 45 to 55
            // particles, since the upper int bound is excluded.
            this.hero.ui.bloodSplash.transform.position = this.transform.position;
            this.hero.ui.bloodSplash.Emit(UnityEngine.Random.Range(45, 56));
        }

        // Every hero's controller vibrates, not only the killer's.
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++) {
            Hero h = hero.ui.gameInfo.heroes[i];
            h.vibrator.AddVibration(0.4f, 0.15f);
        }

        // Spawn coins
        if (!hero.ui.punisher.finalPunishments.NoCoinsFromSlainEnemies()) {
            // The base roll is 1 to 10 coins plus passive extras, doubled by the wealth shrine.
            // For example, a roll of 7 with 2 extra gives 9, and with wealth 18.
            int dropThisManyCoins = UnityEngine.Random.Range(1, 11) + Coin.GetExtraCoinsFromAllHeroPassives(this.hero);

            if (ShrineEffectsManager.Global.wealthEffectIsActive) {
                dropThisManyCoins *= 2;
            }

            int powerCoinsToSpawn = 0;
            // Each full ten becomes one coin requested with 10 instead of 1. The rest drop as
            // single coins, so 18 becomes one 10-coin and eight 1-coins.
            while (dropThisManyCoins >= 10) {
                powerCoinsToSpawn++;
                dropThisManyCoins -= 10;
            }

            for (int i = 0; i < dropThisManyCoins; i++) {
                GameObject coin = this.hero.ui.poolManager.PutCoinAtPosition(this.transform.position, 1).gameObject;
                MakeLootFly(coin);
            }

            for (int i = 0; i < powerCoinsToSpawn; i++) {
                GameObject coin = this.hero.ui.poolManager.PutCoinAtPosition(this.transform.position, 10).gameObject;
                MakeLootFly(coin);
            }
        }

        // Spawn health
        float monsterHealthChance = 0f;
        // The bonus chance is summed over all heroes' passives. Two heroes with 0.1 each raise the
        // 0.333 base to 0.533.
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++) {
            Hero h = hero.ui.gameInfo.heroes[i];
            monsterHealthChance += h.passives.GetExtraHealthDropChance();
        }

        if (ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge) {
            // A fair coin picks heart or health globe, and only the picked type is rolled. A kill
            // therefore yields at most one health pickup, and none at all in the
            // OneHundredHealthChallenge.
            switch (UnityEngine.Random.Range(0, 2)) {
                case 0:
                    if (!hero.ui.punisher.finalPunishments.NoHeartsFromSlainEnemies() && UnityEngine.Random.Range(0f, 1f) <= (0.333f + monsterHealthChance)) {
                        GameObject heart = this.hero.ui.poolManager.PutHeartAtPosition(this.transform.position).gameObject;
                        MakeLootFly(heart);
                    }
                    break;
                case 1:
                    if (!hero.ui.punisher.finalPunishments.NoHealthGlobesFromSlainEnemies() && UnityEngine.Random.Range(0f, 1f) <= (0.333f + monsterHealthChance)) {
                        GameObject healthGlobe = this.hero.ui.poolManager.PutHealthGlobeAtPosition(this.transform.position).gameObject;
                        MakeLootFly(healthGlobe);
                    }
                    break;
            }
        }

        hero.ui.gameInfo.ExecuteHealthOnKillForAllHeroes();

        // Make any and all loot items fly out
        if (this.loots.Count > 0) {
            // Null entries are skipped, for example loot destroyed while it was held. Each
            // remaining item is registered with the level, activated and thrown.
            for (int i = 0; i < this.loots.Count; i++) {
                GameObject lootObject = this.loots[i];

                if (lootObject != null) {
                    hero.levelCreator.AddToCurrentLevel(lootObject); // stop loot from being cleaned up in one frame

                    // A small key needs the killing hero set through Init before it becomes
                    // active.
                    if (lootObject.CompareTag("SmallKey")) {
                        lootObject.GetComponent<SmallKey>().Init(this.hero);
                    }

                    lootObject.SetActive(true);
                    MakeLootFly(lootObject);
                }
            }
        }

        // Play death sound
        if (this.deathSound != null) {
            // The volume is the sound effects level times 0.1, so an sfxLevel of 5 plays at 0.5.
            OneShotAudioPlayer.Global.PlayAudioClip(this.deathSound, this.hero.ui.vm.sfxLevel * 0.1f, this.hero);
        }

        if (this.spawnedGibContainer) {
            if (SettingsManager.Global.savedSettings.allowBlood) {
                // With blood allowed, the prepared gibs are moved under the monster's parent so
                // the Destroy at the end does not take them along.
                GibContainer gc = this.spawnedGibContainer.GetComponent<GibContainer>();
                gc.transform.parent = this.transform.parent;

                // Normalize gib container's X scale so that this.transform's scale does not affect it
                // Must be a temp variable here
                Vector3 monsterGCScale = gc.transform.localScale;
                // Takes the absolute value so the container never carries the monster's flip. The
                // flip is applied per limb below instead.
                monsterGCScale.x = Mathf.Abs(gc.transform.localScale.x);
                gc.transform.localScale = monsterGCScale;

                // For a left-facing monster each limb's X scale is set to -1. Otherwise the limbs
                // keep their prefab scale.
                if (this.transform.localScale.x < 0f) {
                    // Flip each individual gib around if enemy is facing left
                    // Must be a temp variable here
                    foreach (Transform monsterGibLimb in gc.transform) {
                        Vector3 monsterGibLimbScale = monsterGibLimb.transform.localScale;
                        monsterGibLimbScale.x = -1;
                        monsterGibLimb.localScale = monsterGibLimbScale;
                    }
                }

                gc.hero = hero;
                // The elite head gib grows by the same 1.5 factor that promotion applied to the
                // neck.
                if (this.isElite && gc.head != null) {
                    gc.head.transform.localScale *= 1.5f;
                }
                gc.gameObject.SetActive(true);

                // Every direct child must have a Rigidbody2D. Each limb first inherits the body's
                // current velocity.
                foreach (Transform monsterGibLimb in gc.transform) {
                    Rigidbody2D monsterGibLimbBody = monsterGibLimb.GetComponent<Rigidbody2D>();
                    monsterGibLimbBody.velocity = this.GetComponent<Rigidbody2D>().velocity;

                    // Explosions throw limbs like loot, so a limb tagged Gib gets 450 to 550
                    // upward. Other impacts give a push of ±80 sideways and 80 to 90 up, with
                    // torque equal to the sideways push so the limb spins with its drift.
                    if (impactType == DamageImpactType.Explosion) {
                        MakeLootFly(monsterGibLimb.gameObject);
                    } else {
                        float xPushForce = UnityEngine.Random.Range(-80f, 80f);
                        monsterGibLimbBody.AddForce(new Vector2(xPushForce, UnityEngine.Random.Range(80f, 90f)));
                        monsterGibLimbBody.AddTorque(xPushForce);
                    }

                    // Set any gibs that were on fire to be charred and on fire
                    if (this.onFire != null) {
                        Transform onFireGibChild = monsterGibLimb.transform.Find("OnFire");
                        if (onFireGibChild != null) {
                            ((GibOnFire) onFireGibChild.GetComponent(typeof(GibOnFire))).Engulf();
                            ((SpriteRenderer) monsterGibLimb.GetComponent(typeof(SpriteRenderer))).color = GibOnFire.charredColor;
                        }
                    }
                } // End iterate over gibs
            } else {
                // With blood disabled no gibs appear. An empty marker tagged FakeGibContainer is
                // left at the death spot instead, and 12 smoke particles puff from the collider
                // centre if a BoxCollider2D exists.
                GameObject fakeGibContainer = new GameObject();
                fakeGibContainer.name = "FakeGibContainer";
                fakeGibContainer.tag = "FakeGibContainer";
                fakeGibContainer.AddComponent<FakeGibContainer>();
                fakeGibContainer.transform.parent = this.transform.parent;
                fakeGibContainer.transform.position = this.transform.position;

                BoxCollider2D bc2d = GetComponent<BoxCollider2D>();
                if (bc2d) {
                    ParticleManager.Global.smokePuffs.transform.position = bc2d.bounds.center;
                    ParticleManager.Global.smokePuffs.Emit(12);
                }
            }
        }

        // Deal with unique monster types now
        switch (this.monsterType) {
            // Removes the archer from its room's list of hidden archers so the room no longer
            // counts it.
            case MonsterType.Archer:
                Archer archer = (Archer) this.GetComponent<Archer>();
                archer.RemoveFromCurrentRoomHiddenArchersList();
                break;
            case MonsterType.Bloat:
                this.hero.ui.bloatExplosionParticles.transform.position = this.transform.position;
                this.hero.ui.bloatExplosionParticles.Emit(100);

                // Pushes and damages colliders within 2.5 units using twice the Bloat's base
                // damage. Whether it is iced or on fire is passed along as well.
                Collider2D[] bloatCollidersArray = Physics2D.OverlapCircleAll(this.transform.position, 2.5f, 4334336);
                PrefabMaster.PushRigidbodiesFromExplosion(bloatCollidersArray, this.gameObject, (this.baseDamage * 2), this.hero, false, this.iciclesAreActive,
                    this.onFire ? true : false, -1);

                // Shake screen
                for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++) {
                    Hero h = hero.ui.gameInfo.heroes[i];
                    h.ShakeScreen();
                    h.vibrator.AddVibration(0.4f, 0.1f);
                }

                // Play explosion sound
                this.hero.ui.soundHelper.bloatExplosionSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                this.hero.ui.vm.PlaySoundEffect(this.hero.ui.soundHelper.bloatExplosionSound);

                // Blood splat
                this.hero.ui.prefabMaster.CreateBloodSplat(this.transform.position);
                this.hero.ui.prefabMaster.CreateBloodSplat(this.transform.position);
                break;
            case MonsterType.Conductor:
                this.hero.ui.conductorGhost.transform.position = this.transform.position;
                this.hero.ui.conductorGhost.Emit(30);
                break;
            case MonsterType.Zaerie:
                this.hero.ui.poolManager.PutZaerieExplosionAtPosition(this.transform.position);
                this.hero.ui.prefabMaster.CreateScorchMark(this.transform.position);
                break;
            case MonsterType.FlailKnight:
                // The ball and links are pulled out of the knight and turned into physics debris,
                // since the knight itself is about to be destroyed.
                FlailKnightBallSpinner spinner = ((FlailKnight) this.GetComponent(typeof(FlailKnight))).spinner;
                FlailKnightBall ball = spinner.ball;

                // Ball of flail knight
                ball.enabled = false;
                // Registered with the level before Destroy so the ball outlives the knight.
                // DestroyWhenInvisible then handles its later removal.
                hero.levelCreator.AddToCurrentLevel(ball.gameObject);
                ball.gameObject.layer = 22; // Pickup layer
                // Rebuilds a uniform scale from the Z component so the freed ball keeps a
                // consistent size on all axes.
                ball.transform.localScale = new Vector3(ball.transform.localScale.z, ball.transform.localScale.z, ball.transform.localScale.z);
                Rigidbody2D ballBody = ball.gameObject.AddComponent<Rigidbody2D>();
                ballBody.angularDrag = 1.2f;
                ballBody.mass = 0.8f;
                // The collider is disabled, so the loose ball no longer collides with anything.
                ball.GetComponent<CircleCollider2D>().enabled = false;
                ball.gameObject.AddComponent<DestroyWhenInvisible>();

                // Two calls add two independent random impulses, so the ball and every link fly
                // roughly twice as hard as ordinary loot.
                MakeLootFly(ball.gameObject);
                MakeLootFly(ball.gameObject);

                // Links of flail knight
                for (int i = 0; i < ball.flailKnight.spinner.links.Count; i++) {
                    GameObject link = ball.flailKnight.spinner.links[i];

                    link.transform.localScale = new Vector3(2f, 2f, 1f);

                    hero.levelCreator.AddToCurrentLevel(link);
                    link.gameObject.layer = 22; // Pickup layer
                    Rigidbody2D linkBody = link.AddComponent<Rigidbody2D>();
                    linkBody.angularDrag = 1.6f;
                    linkBody.mass = 0.6f;
                    link.AddComponent<DestroyWhenInvisible>();

                    MakeLootFly(link);
                    MakeLootFly(link);
                }
                break;
            case MonsterType.Leaper:
                break;
            case MonsterType.Feeler:
                break;
        }

        // Spawn souls for each hero
        for (int i = 0; i < hero.ui.gameInfo.heroes.Count; i++) {
            Hero heroThis = hero.ui.gameInfo.heroes[i];

            // Each hero receives 1 plus the extra souls from their passive and their gear. The
            // first soul lands on the body and the others scatter up to 0.5 units in x and y.
            for (int j = 0; j < (1 + heroThis.passives.extraSouls + heroThis.passives.gear_extraSouls); j++) {
                if (j == 0) {
                    heroThis.ui.poolManager.PutSoulAtPosition(this.transform.position, heroThis);
                } else {
                    heroThis.ui.poolManager.PutSoulAtPosition(this.transform.position +
                        new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)), heroThis);
                }
            }
        }

        // Flames
        if (this.onFire != null) {
            // The flames are a descendant of the sprite renderer, so they are registered with the
            // level, stop emitting and are scheduled for destruction before the body goes.
            this.hero.levelCreator.AddToCurrentLevel(this.onFire.gameObject);
            this.onFire.ps.enableEmission = false;
            this.onFire.InvokeDestroy();
        }

        sb = new StringBuilder();
        if (LanguageManager.Global.currentLanguage == Language.Russian) {
            if (this.gender == Gender.Male || (int) this.gender == 0) {
                sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameSlain_Male"));
            } else if (this.gender == Gender.Female) {
                sb.Append(LanguageManager.GetString("Russian_Combat_MonsterNameSlain_Female"));
            }
        } else {
            sb.Append(LanguageManager.GetString("Combat_MonsterNameSlain"));
        }
        // The floating text uses the bare name, without the color tag used in the combat log
        // lines.
        sb.Replace("%MONSTER_NAME%", this.gameObject.name);
        FloatingText.CreateFloatingText(this.transform.position, sb.ToString(),
            Color.white, FloatingText.EnemySlainFontSize, this.hero);

        this.ShatterIcicles();

        // Destroying the GameObject also destroys its children. Everything meant to remain was
        // moved or registered above.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Main damage entry. Health is subtracted first, then hit effects play in a fixed order, and
    /// finally, while the monster is alive, a death check may call Slay.
    /// </summary>
    public void DealDamage(int amount, DamageImpactType impactType, GameObject damageDealer, bool isCrit = false, Hero dealtByHero = null) {
        if (dealtByHero != null) {
            // A given hero becomes this monster's hero. Later sounds, coins and Slay's kill credit
            // then refer to that hero.
            this.hero = dealtByHero;
        }
        this.lastDamageDealer = damageDealer;

        // Health is not clamped and can go below zero. The feedback below runs even when the
        // monster is no longer alive.
        this.health -= amount;

        // On a crit the roll is 1 to 10 plus extras, divided by ten and rounded up. The wealth
        // shrine adds one coin on a 50% roll and doubles the total when combined with a crit. For
        // example, a crit roll of 4 gives ceil(0.4) = 1, plus 1 is 2, doubled is 4.
        if (isCrit || ShrineEffectsManager.Global.wealthEffectIsActive) {
            if (isCrit) {
                this.hero.ui.soundHelper.critSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                this.hero.ui.vm.PlaySoundEffect(this.hero.ui.soundHelper.critSound);
            }

            if (!hero.ui.punisher.finalPunishments.NoCoinsFromSlainEnemies()) {
                int amountOfCoins = 0;

                if (isCrit) {
                    amountOfCoins = Mathf.CeilToInt((UnityEngine.Random.Range(1, 11) + Coin.GetExtraCoinsFromAllHeroPassives(this.hero)) * 0.1f);
                }

                if (ShrineEffectsManager.Global.wealthEffectIsActive && UnityEngine.Random.Range(0f, 1f) <= 0.5f) {
                    amountOfCoins++;
                }

                if (isCrit && ShrineEffectsManager.Global.wealthEffectIsActive) {
                    amountOfCoins *= 2;
                }

                // Uses the same split as in Slay. Full tens become coins requested with 10, and
                // the remainder drops as 1-coins.
                int powerCoinsToSpawn = 0;
                while (amountOfCoins >= 10) {
                    powerCoinsToSpawn++;
                    amountOfCoins -= 10;
                }

                for (int i = 0; i < amountOfCoins; i++) {
                    GameObject coin = this.hero.ui.poolManager.PutCoinAtPosition(this.transform.position, 1).gameObject;
                    MakeLootFly(coin);
                }

                for (int i = 0; i < powerCoinsToSpawn; i++) {
                    GameObject coin = this.hero.ui.poolManager.PutCoinAtPosition(this.transform.position, 10).gameObject;
                    MakeLootFly(coin);
                }
            }
        }

        if (this.monsterType == MonsterType.Zaerie) {
            // A Zaerie is knocked back by reversing its velocity at twice the speed.
            GetComponent<Rigidbody2D>().velocity *= -2f;
        }

        // The splash plays once per hit and a second time on a crit.
        this.hero.ui.EmitBloodSplashAtPosition(this.transform.position);

        if (isCrit) {
            this.hero.ui.EmitBloodSplashAtPosition(this.transform.position);
        }

        UpdateSpriteForBlood();

        MonsterIsFlinching2 mf = (MonsterIsFlinching2)GetComponent(typeof(MonsterIsFlinching2));
        if (mf != null) {
            mf.Flinch();
        }

        // A monster with its own hit source plays it at a random pitch. Otherwise only Bat, Slime
        // and Archer have fallback sounds, and every other type hits silently.
        if (this.hitAudioSource != null) {
            this.hitAudioSource.enabled = true;
            this.hitAudioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
            this.hero.ui.vm.PlaySoundEffect(this.hitAudioSource);
        } else {
            switch (this.monsterType) {
                case MonsterType.Bat:
                    AudioSource.PlayClipAtPoint(this.gameObject.GetComponent<Bat>().squeal, this.transform.position);
                    break;
                case MonsterType.Slime:
                    AudioSource.PlayClipAtPoint(this.gameObject.GetComponent<Slime>().deathSound, this.transform.position);
                    break;
                case MonsterType.Archer:
                    Archer archer = this.gameObject.GetComponent<Archer>();
                    archer.takingDamageAudioSource.enabled = true;
                    archer.takingDamageAudioSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
                    this.hero.ui.vm.PlaySoundEffect(archer.takingDamageAudioSource);
                    break;
            }
        }

        this.hero.ui.prefabMaster.CreateBloodSplat(this.transform.position);

        switch (this.monsterType) {
            case MonsterType.Conductor:
                Conductor c = (Conductor) GetComponent(typeof(Conductor));
                if (c != null) {
                    // Sparks show only for Melee and Ranged hits, not for other impact types.
                    if (impactType == DamageImpactType.Melee || impactType == DamageImpactType.Ranged) {
                        c.sparksHit.Emit(18);
                    }
                }
                break;
            case MonsterType.Zaerie:
                Zaerie z = (Zaerie) GetComponent(typeof(Zaerie));
                // Smoke tracks remaining health rounded to whole particles. Full health gives 30
                // per second and half health gives 15.
                z.healthSmoke.emissionRate = (float)(Mathf.RoundToInt(30f * ((this.health * 1f) / this.maxHealth)));
                break;
            case MonsterType.Feeler:
                Feeler f = (Feeler) GetComponent(typeof(Feeler));
                f.Update(); // call to make sure we are fully aware of modifiers (example: aoe dmg from volatile vial for the frame this modifier sets on)
                break;
        }

        // Death handling runs only while isAlive is true. Slay and the Zaerie fall both clear it,
        // so later hits do not start another death.
        if (this.isAlive) {
            // When taking fatal damage during a tongue pull from the Feeler, lock monster health until tongue finishes reeling back
            if (this.monsterType == MonsterType.Feeler && this.health <= 0) {
                Feeler f = (Feeler)GetComponent(typeof(Feeler));
                // Only while the tongue is retracting, and only if some hero's feelerPullingHero
                // is this Feeler, health is raised to 1. The fatal check below then sees a living
                // monster.
                if (f.state == FeelerState.RetractingTongue) {
                    for (int i = 0; i < f.hero.ui.gameInfo.heroes.Count; i++) {
                        Hero hero = f.hero.ui.gameInfo.heroes[i];
                        if (hero.feelerPullingHero != null) {
                            if (hero.feelerPullingHero == f) {
                                // Monster should be pulled in by Feeler's tongue still, set health to non-fatal value until then
                                this.health = 1;
                                break;
                            }
                        }
                    }
                }
            }

            if (this.health <= 0) {
                if (this.monsterType == MonsterType.Zaerie) {
                    // A Zaerie is not slain directly. It is marked dead, starts falling under
                    // gravity, stops its flame and stops turning toward the hero.
                    this.isAlive = false;

                    Rigidbody2D rbody2d = GetComponent<Rigidbody2D>();
                    rbody2d.gravityScale = 1f;

                    Zaerie z = (Zaerie) GetComponent(typeof(Zaerie));
                    z.flame.enableEmission = false;
                    hero.ui.vm.PlaySoundEffect(z.deathSound);

                    ((MonsterAlwaysFacesHero) GetComponent(typeof(MonsterAlwaysFacesHero))).enabled = false;

                    rbody2d.AddForceAtPosition(new Vector2(0f, 100f), this.transform.position);
                    // The torque spins against the facing. A right-facing Zaerie gets -90 to -180
                    // and a left-facing one gets 90 to 180.
                    rbody2d.AddTorque((this.transform.localScale.x >= 0f) ? UnityEngine.Random.Range(-90f, -180f) : UnityEngine.Random.Range(90, 180f));

                    z.BeginExplosionCountdown();

                    // Returns before Slay, so none of Slay's coin, health, soul or loot drops
                    // happen on this path.
                    return;
                } else {
                    this.Slay(impactType);
                }
            } else {
                // On a non-fatal hit, sprites flash only if a SpriteHitFlasher is attached.
                SpriteHitFlasher shf = (SpriteHitFlasher) GetComponent(typeof(SpriteHitFlasher));

                if (shf != null) {
                    shf.FlashSprites();
                }
            }
        }
    }
}
