/*
 * Turns Attack presses into axe swings for one hero. LateUpdate puts the axe back at its held
 * position each frame, calls Swing when Attack goes down, and restores the resting pose once
 * Attack is let go after a swing. Swing lowers the arms and works out one damage figure, then
 * walks every collider that the line from pointA to pointB crosses and acts on each by its tag.
 * creaturesAttacked, which comes from the Weapon2 base, is cleared at the start of every swing and
 * on release, so one swing hurts each boss once. Nothing runs while the game is paused, while the
 * axe has no parent, or while it lies in a treasure chest.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// The hero's starting melee weapon. Pressing Attack swings it down: everything along the blade,
/// from pointA to pointB, is hit once per swing, monsters through Weapon2.DealMeleeDamageToMonster
/// and boss bodies through BossBody.DealDamageAndStuff. A swing that hits only walls, blocks or
/// spikes knocks the hero back. The axe is held down until Attack is released.
/// </summary>
[System.Serializable]
public class Axe : Weapon2
{
    public Hero hero;
    public GameObject pointA;
    public GameObject pointB;
    public AudioSource swingSound;
    public bool axeIsSwinging;
    public static string fontColor = "#c9b08c";
    string axeString;

    public override void Awake()
    {
        // The name comes from the language files, and axeString wraps it in fontColor for the
        // combat log lines, giving <color=#c9b08c>NAME</color>.
        gameObject.name = LanguageManager.GetString("Weapon_Axe_10");
        axeString = "<color=" + fontColor + ">" + gameObject.name + "</color>";
    }

    public override void Init(Hero newHero)
    {
        hero = newHero;
        // The axe is activated before the arms are posed, because LateUpdate only runs on an
        // active object.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        ResetHeroArmPositions();
    }

    public override void ResetHeroArmPositions()
    {
        // The flag is cleared before the guard, so an axe without a hero or lying in a chest also
        // stops counting as swinging.
        axeIsSwinging = false;
        if (hero == null || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            return;
        }
        // In the resting pose the right arm is at 110 degrees, the left arm at 120 and the axe at
        // -90. Swing sets 40, 30 and -120, so the arms stay down until this runs again.
        Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
        rightArmAngles.z = 110f;
        hero.rightArm.transform.localEulerAngles = rightArmAngles;
        Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
        leftArmAngles.z = 120f;
        hero.leftArm.transform.localEulerAngles = leftArmAngles;
        Vector3 axeAngles = transform.localEulerAngles;
        axeAngles.z = -90f;
        transform.localEulerAngles = axeAngles;
        transform.localPosition = localPosition;
    }

    public void LateUpdate()
    {
        // A timeScale of 0 means the game is paused. The held position is reapplied even for a
        // dead hero, because only the input handling below is skipped for one.
        if (Time.timeScale <= 0f || transform.parent == null || transform.parent.gameObject.CompareTag("TreasureChestContents"))
        {
            return;
        }
        transform.localPosition = localPosition;
        if (!hero.isAlive)
        {
            return;
        }
        bool attackDown = HeroInput.GetActionDown(MimAction.Attack, hero);
        bool blockHeld = HeroInput.GetAction(MimAction.ShieldBlock, hero);
        // Only the frame on which Attack goes down starts a swing. Holding Shield Block or having
        // the weapon wheel open prevents it.
        if (attackDown && !blockHeld && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
        {
            Swing();
        }
        else if (axeIsSwinging && !HeroInput.GetAction(MimAction.Attack, hero))
        {
            creaturesAttacked.Clear();
            hasHitSomethingSolid = false;
            ResetHeroArmPositions();
        }
    }

    public void Swing()
    {
        axeIsSwinging = true;
        creaturesAttacked.Clear();
        hasHitSomethingSolid = false;
        hero.stats.attacksPerformed++;
        Vector3 rightArmAngles = hero.rightArm.transform.localEulerAngles;
        rightArmAngles.z = 40f;
        hero.rightArm.transform.localEulerAngles = rightArmAngles;
        Vector3 leftArmAngles = hero.leftArm.transform.localEulerAngles;
        leftArmAngles.z = 30f;
        hero.leftArm.transform.localEulerAngles = leftArmAngles;
        Vector3 axeAngles = transform.localEulerAngles;
        axeAngles.z = -120f;
        transform.localEulerAngles = axeAngles;

        // The raw damage adds the hero's, the axe's and three gear bonuses, for example 3 + 4 + 1
        // + 0 + 2 = 10. GetAdjustedDamage may change that figure, and an active shrine doubles the
        // result.
        int rawDamage = hero.baseDamage + baseDamage + hero.passives.gear_axeDamage + hero.passives.gear_baseDamage + hero.passives.gear_meleeDamage;
        int damage = hero.GetAdjustedDamage(rawDamage);
        if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
        {
            damage *= 2;
        }
        // A hit is critical when the final figure is exactly twice the raw sum, for example 10
        // becoming 20. The test comes after the shrine doubling, so a raw 10 that is left at 10
        // and then doubled to 20 also counts as critical.
        bool isCrit = damage == rawDamage * 2;
        CombatLog combatLog = hero.ui.combatLog;
        bool hitSomethingSolid = false;
        GameObject solidObject = null;
        Vector2 bladeStart = new Vector2(pointA.transform.position.x, pointA.transform.position.y);
        Vector2 bladeEnd = new Vector2(pointB.transform.position.x, pointB.transform.position.y);
        // LinecastAll returns every collider on the blade segment, not just the first, so one
        // swing can hit several targets.
        RaycastHit2D[] bladeHits = Physics2D.LinecastAll(bladeStart, bladeEnd, 1073742081);
        for (int i = 0; i < bladeHits.Length; i++)
        {
            RaycastHit2D bladeHit = bladeHits[i];
            GameObject hitObject = bladeHit.collider.gameObject;
            switch (hitObject.tag)
            {
            case "Monster":
            {
                Monster monster = hitObject.GetComponent<Monster>();
                // A monster already in creaturesAttacked this swing is skipped. This branch does
                // not add the monster to the list itself.
                if (monster == null || creaturesAttacked.Contains(monster))
                {
                    break;
                }
                // Damage text appears only for a monster that is alive before the hit. A critical
                // hit uses a font 1.25 times larger, so a size of 40 becomes 50.
                if (monster.health > 0)
                {
                    Vector3 textPosition = (monster.floatingTextSpawnPoint != null) ? monster.floatingTextSpawnPoint.transform.position : (Vector3)bladeHit.point;
                    FloatingText.CreateFloatingText(textPosition, FloatingText.FormatDamageForText(damage), Color.white, isCrit ? ((int)((float)FloatingText.DamageDealtFontSize * 1.25f)) : FloatingText.DamageDealtFontSize, hero);
                }
                DealMeleeDamageToMonster(monster, hero, damage, isCrit);
                // An active coldEffect or fireEffect object on the weapon adds icicles or a fire
                // damage-over-time to each monster hit.
                if (coldEffect != null && coldEffect.activeSelf)
                {
                    monster.ActivateIcicles();
                }
                if (fireEffect != null && fireEffect.activeSelf)
                {
                    monster.ApplyFireDot(damage, hero);
                }
                hero.passives.GiveHealthOnHit();
                hero.vibrator.AddVibration(0.3f, 0.1f);
                StringBuilder message = new StringBuilder();
                message.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
                message.Replace("%WEAPON_NAME%", axeString);
                message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(monster.LocalisedNameForCombatLog, monster.GetEntityType()));
                message.Replace("%NUMBER%", damage.ToString());
                message.ReplaceGermanYourForWeapon(this);
                combatLog.AddEntryWithTextures(message.ToString(), combatLog.axeTexture, null, null);
                break;
            }
            case "BossBody":
            {
                BossBody bossBody = hitObject.GetComponent<BossBody>();
                // A boss can have several BossBody colliders on the blade line. Adding the boss to
                // creaturesAttacked before dealing damage means the swing hurts it only once.
                if (bossBody == null || creaturesAttacked.Contains(bossBody.boss))
                {
                    break;
                }
                creaturesAttacked.Add(bossBody.boss);
                hero.passives.GiveHealthOnHit();
                hero.stats.damageDealt += damage;
                hero.vibrator.AddVibration(0.3f, 0.1f);
                StringBuilder message = new StringBuilder();
                message.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
                message.Replace("%WEAPON_NAME%", axeString);
                message.Replace("%MONSTER_NAME%", CombatLog.FormatStringWithColorTag(bossBody.boss.LocalisedNameForCombatLog, EntityType.Null));
                message.Replace("%NUMBER%", damage.ToString());
                message.ReplaceGermanYourForWeapon(this);
                combatLog.AddEntryWithTextures(message.ToString(), combatLog.axeTexture, null, null);
                bossBody.DealDamageAndStuff(damage, bladeHit.point, true, isCrit);
                break;
            }
            case "Spikes":
            {
                // Spikes count as solid, but unlike blocks they are not stored in solidObject, so
                // they never produce the wall message.
                hitSomethingSolid = true;
                StringBuilder message = new StringBuilder();
                message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
                message.Replace("%WEAPON_NAME%", axeString);
                message.Replace("%SPIKE_TRAP%", CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap));
                message.ReplaceGermanYourForWeapon(this);
                combatLog.AddEntryWithTextures(message.ToString(), combatLog.axeTexture, null, null);
                break;
            }
            case "Block":
            case "Pinwheel":
                hitSomethingSolid = true;
                // When several blocks are crossed, solidObject ends up as the last one in the hit
                // array.
                solidObject = hitObject;
                break;
            }
        }
        // Knockback happens only when the swing met something solid and creaturesAttacked is still
        // empty. A boss hit alongside a wall therefore gives no knockback.
        if (hitSomethingSolid && creaturesAttacked.Count == 0)
        {
            MeleeWeaponHitSomethingSolid(hero);
            // The wall line is written only for an object named WallBlock(Clone), the name Unity
            // gives an instance of a prefab called WallBlock. Other blocks and pinwheels knock the
            // hero back without a log line.
            if (solidObject != null && solidObject.name == "WallBlock(Clone)")
            {
                StringBuilder message = new StringBuilder();
                message.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
                message.Replace("%WEAPON_NAME%", axeString);
                message.ReplaceGermanYourForWeapon(this);
                combatLog.AddEntryWithTextures(message.ToString(), combatLog.axeTexture, null, null);
            }
        }
        if (swingSound != null)
        {
            // The pitch varies between 0.8 and 1, so repeated swings do not sound identical.
            swingSound.pitch = Random.Range(0.8f, 1f);
            hero.ui.vm.PlaySoundEffect(swingSound);
        }
    }
}
