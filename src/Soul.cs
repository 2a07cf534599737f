/*
 * A soul pickup that homes in on its hero and, on arrival, adds a soul and may level the hero up.
 * Init binds the hero and resets the particles and speed. FixedUpdate moves the rigidbody toward
 * the hero with a speed that grows each step. Within 0.5 units it runs the collection: effects, a
 * log entry, counters, and the level-up sequence when souls reach maxSouls. The object then goes
 * back to a pool through PooledObject instead of being destroyed, so Init must run again each time
 * it is reused.
 */
using System;
using System.Text;
using UnityEngine;

public class Soul : MonoBehaviour 
{
    #region PUBLIC_VARS
    public static string fontColor = "#8aeffe";
    public ParticleSystem mainParticles;
    public ParticleSystem trailParticles;
    public Hero hero;
    /// <summary>
    /// Units per second toward the hero. Init resets it to 2, and FixedUpdate adds 5 per second.
    /// </summary>
    public float speed;

    public GameObject levelUpExplosionPrefab;
    #endregion
	
	#region METHODS  
    public void Init(Hero newHero)
    {
        hero = newHero;
        hero.ui.vm.PlaySoundEffect(hero.ui.soundHelper.soulSpawnSound);
        speed = 2f;

        // Clearing both systems drops particles left over from an earlier pooled use.
        mainParticles.Clear();
        trailParticles.Clear();

        gameObject.SetActive(true);
    }

    public virtual void FixedUpdate()
    {
        // The collection radius is 0.5 world units between the two rigidbody positions.
        if ((Vector3.Distance(GetComponent<Rigidbody2D>().position, hero.GetComponent<Rigidbody2D>().position) <= 0.5f))
        {
            hero.soulDust.Emit(20);
            hero.soulDustSound.pitch = UnityEngine.Random.Range(0.8f, 1f);
            hero.ui.vm.PlaySoundEffect(hero.soulDustSound);
            // Switched off and straight back on, so the gradient object is re-enabled for each
            // collected soul.
            hero.soulGradient.gameObject.SetActive(false);
            hero.soulGradient.gameObject.SetActive(true);

            CombatLog combatLog = hero.ui.combatLog;

            StringBuilder sb = new StringBuilder();
            sb.Append(LanguageManager.GetString("Soul_YouCollectedASoul"));
            sb.Replace("%COLOR_START%", "<color=" + fontColor + ">");
            sb.Replace("%COLOR_END%", "</color>");
            hero.ui.combatLog.AddEntryWithTextures(sb.ToString(), combatLog.soulTexture, combatLog.plusTexture, combatLog.soulTexture);

            hero.souls++;
            hero.stats.soulsEarned++;
            HeroCollectablesText.UpdateSoulText(hero);
            hero.ui.soulIconGlow.Execute();

            FloatingText.CreateFloatingText(transform.position, "+1 " + LanguageManager.GetString("Soul_Soul"), FloatingText.SoulColor, FloatingText.SoulFontSize, hero);

            // Level-up threshold. For example, souls going from 9 to 10 with maxSouls 10 triggers
            // it.
            if (hero.souls >= hero.maxSouls)
            {
                hero.level++;

                // Full heal unless the hero is dead or in the one-hundred-health challenge.
                // healthRecovered counts the gap, so a hero at 60 of 100 adds 40.
                if (hero.isAlive && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge)
                {
                    hero.stats.healthRecovered += (hero.maxHealth - hero.health);
                    hero.health = hero.maxHealth;
                }

                hero.vibrator.AddVibration(0.45f, 0.3f);

                if (ChallengeManager.Get().currentChallenge.type != ChallengeType.ShieldChallenge)
                {
                    hero.needToSpawnChestWithWeapon = true;
                }

                Punishments p = hero.ui.punisher.finalPunishments;
                // When none of the three vial kinds is available, the level is banked as a
                // turned-in group instead of spawning a SoulGroup to spend.
                bool unableToUseSouls = (p.NoRedLevelUpVials() && p.NoGreenLevelUpVials() && p.NoPurpleLevelUpVials());

                if (unableToUseSouls)
                {
                    hero.soulGroupsTurnedIn++;
                }
                else
                {
                    SoulGroup soulGroup = Instantiate(hero.ui.prefabMaster.soulGroup, hero.transform.position, Quaternion.identity).GetComponent<SoulGroup>();
                    soulGroup.Init(hero);
                    hero.soulGroups.Add(soulGroup);
                }

                // Records the next room number: rooms created now, plus rooms cleared in the
                // previous game, plus one. For example, 4 created and 10 earlier gives room 15.
                LevelCreator levelCreator = hero.levelCreator;
                // set when we collected the last room's souls
                levelCreator.roomNumbersToLevelUpEnemyStats.Add(levelCreator.roomsCreated.Count + levelCreator.roomsClearedInPreviousGame + 1);

                // The level-up message appears only while hero.soulGroups is non-empty, which
                // includes groups left from earlier level-ups.
                if (hero.soulGroups.Count > 0)
                {
                    hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("Soul_YouHaveEarnedEnoughSoulsToLevelUp"), hero.ui.combatLog.soulTexture);
                }

                hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("Soul_YourHealthRestoredToFull"), hero.ui.combatLog.heartTexture); // heal text always shows

                // play explosion UI animation
                hero.ui.levelUpSoulExplosion.Execute(hero);

                // Reset after the threshold work, so the next level needs the raised maxSouls.
                hero.souls = 0;
                hero.maxSouls += Hero.maxSoulsIncrement;
                hero.ui.maxSoulsIncreasedSparkles.Emit(40);

                if (hero.ui.gameInfo.heroes.Count == 1)
                {
                    HeroCollectablesText.UpdateSoulText(hero); // done to make sure "recorded in soul gems" text isn't shown
                }

                GameObject fab = Instantiate(levelUpExplosionPrefab, hero.transform.position, Quaternion.identity) as GameObject;
                // Parented to the hero so the explosion moves with it.
                fab.transform.parent = hero.transform;

                fab.GetComponent<SoulLevelUpExplosion>().Init(hero);
                hero.soulDust.Emit(40);

                if (!unableToUseSouls && hero.isAlive)
                {
                    hero.ui.collectablesText.SetInstructionText(LanguageManager.GetString("Soul_ToSpendYourSoulsFindAStatue"));
                    hero.ui.heroCollectablesInstructions.ChangeBackgroundFromBlueToBlack();
                    // Invoked by name on the hero after 1.5 seconds.
                    hero.Invoke("PlaySoulsAreMaxedOutAudio", 1.5f);
                }

                // Flags the merchant of the first hero in gameInfo, whichever hero levelled up.
                hero.ui.gameInfo.heroes[0].homeTownMerchant.needToReinit = true;
            }

            PooledObject po = GetComponent<PooledObject>();
            // If the object has no PooledObject, one is added so it can still be returned to the
            // pool.
            if (po == null)
            {
                po = gameObject.AddComponent<PooledObject>();
            }
            po.AddToPool();
        }

        // Multiplying by 0.9 * fixedDeltaTime (0.018 at 50 Hz) almost zeroes the physics velocity
        // each step, leaving MoveTowards to drive the position.
        GetComponent<Rigidbody2D>().velocity *= (0.9f * Time.fixedDeltaTime);
        GetComponent<Rigidbody2D>().position = Vector3.MoveTowards(GetComponent<Rigidbody2D>().position, hero.GetComponent<Rigidbody2D>().position, (speed * Time.fixedDeltaTime));
        // Acceleration of 5 units per second squared. At 50 Hz the speed goes from 2 to 7 after
        // one second.
        speed += (5f * Time.fixedDeltaTime);
    }
    #endregion
}
