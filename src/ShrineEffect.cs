/*
 * Applies one timed, party-wide shrine buff and later removes it. ShrineEffectsManager creates the
 * host object, calls Init once with the stone type, and keeps the instance in its effects list.
 * Init sets the matching flag on ShrineEffectsManager.Global, turns on a visual for every hero in
 * gameInfo, shows a localized floating text over each hero, and starts a timer. FixedUpdate polls
 * that timer. When it is done, FixedUpdate clears the same flag and visuals, removes the effect
 * from the manager's list and destroys its GameObject. The manager's bool flags are the shared
 * state that records which buffs are running.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One instance exists per running buff type; a repeat of the same type extends this instance's
/// timer instead of creating another.
/// </summary>
public class ShrineEffect : MonoBehaviour 
{
    #region PUBLIC_VARS
    /// <summary>
    /// Set by Init. FixedUpdate switches on it, and CreateEffectWithStoneType matches on it to find
    /// an existing effect.
    /// </summary>
    public ShrineStoneType stoneType;
    /// <summary>
    /// Timer for the buff. The manager calls ExtendDuration on it when a shrine of the same type is
    /// activated while this effect runs.
    /// </summary>
    public SmoothStepHelper ssh;
    #endregion
	
	#region METHODS  
    /// <summary>
    /// Must be called right after AddComponent, because FixedUpdate dereferences ssh and ssh is
    /// only assigned at the end of this method.
    /// </summary>
    public void Init(ShrineStoneType newStoneType)
    {
        stoneType = newStoneType;

        // Each known type uses 60 seconds, which matches the Shrine_Lasts60Seconds line in
        // ShrineStone's description. The default case uses 1 second, so an unknown type is torn
        // down almost at once.
        float sshDuration;

        switch (newStoneType)
        {
            case ShrineStoneType.Regen:
                ShrineEffectsManager.Global.healthRegenEffectIsActive = true;
                sshDuration = 60;
                // Walks the heroes list in the shared gameInfo, reached through the manager's
                // hero, so every hero gets the visual and the floating text.
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    // The regen particle object may start inactive. It is activated once, and
                    // after that only emission is toggled; FixedUpdate turns emission off at
                    // expiry.
                    if (!h2.shrineHealthRegenParticles.gameObject.activeSelf)
                    {
                        h2.shrineHealthRegenParticles.gameObject.SetActive(true);
                    }

                    h2.shrineHealthRegenParticles.enableEmission = true;
                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_HealthRegen"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            case ShrineStoneType.DoubleDamage:
                ShrineEffectsManager.Global.doubleDamageEffectIsActive = true;
                sshDuration = 60;
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    // The equipped item may have no Weapon2, or the weapon may lack this effect
                    // object. Both are checked before use, and expiry repeats the same lookup.
                    Weapon2 w = h2.inventory.equippedItem.GetComponent<Weapon2>();
                    if (w && w.doubleDamageEffect)
                    {
                        w.doubleDamageEffect.SetActive(true);
                    }

                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_DoubleDamage"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            case ShrineStoneType.Haste:
                ShrineEffectsManager.Global.hasteEffectIsActive = true;
                sshDuration = 60;
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    // Haste and Wealth visuals sit on the hero itself, so no weapon lookup is
                    // needed.
                    h2.hasteEffect.SetActive(true);
                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_Swiftness"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            case ShrineStoneType.Wealth:
                ShrineEffectsManager.Global.wealthEffectIsActive = true;
                sshDuration = 60;
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    h2.wealthEffect.SetActive(true);
                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_Wealth"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            case ShrineStoneType.Cold:
                ShrineEffectsManager.Global.coldEffectIsActive = true;
                sshDuration = 60;
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    Weapon2 w = h2.inventory.equippedItem.GetComponent<Weapon2>();
                    if (w && w.coldEffect)
                    {
                        w.coldEffect.SetActive(true);
                    }

                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_Chilling"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            case ShrineStoneType.Fire:
                ShrineEffectsManager.Global.fireEffectIsActive = true;
                sshDuration = 60;
                for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                {
                    Hero h2 = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                    Weapon2 w = h2.inventory.equippedItem.GetComponent<Weapon2>();
                    if (w && w.fireEffect)
                    {
                        w.fireEffect.SetActive(true);
                    }

                    FloatingText.CreateFloatingText(h2.floatingTextSpawnPoint.transform.position, LanguageManager.GetString("ShrineExclaim_Fire"), FloatingText.ShrineColor, FloatingText.ShrineSize, h2);
                }
                break;
            default:
                sshDuration = 1;
                // Passing gameObject as the context makes the log entry point at this effect
                // object in the editor.
                Debug.LogError("ShrineEffect does not have case to init for ShrineStoneType " + stoneType, gameObject);
                break;
        }

        // Created after the switch so the duration chosen for the type applies.
        ssh = SmoothStepHelper.CreateWithDuration(sshDuration);
    }

    /// <summary>
    /// Expiry is noticed on the first physics step after the timer reports done.
    /// </summary>
    void FixedUpdate()
    {
        if (ssh.IsDone())
        {
            switch (stoneType)
            {
                case ShrineStoneType.Regen:
                    ShrineEffectsManager.Global.healthRegenEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        Hero h = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                        // Only emission is stopped; the particle object stays active, so particles
                        // already emitted can finish.
                        h.shrineHealthRegenParticles.enableEmission = false;
                    }
                    break;
                case ShrineStoneType.DoubleDamage:
                    ShrineEffectsManager.Global.doubleDamageEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        Hero h = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                        Weapon2 w = h.inventory.equippedItem.GetComponent<Weapon2>();
                        if (w && w.doubleDamageEffect)
                        {
                            w.doubleDamageEffect.SetActive(false);
                        }
                    }
                    break;
                case ShrineStoneType.Haste:
                    ShrineEffectsManager.Global.hasteEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i].hasteEffect.SetActive(false);
                    }
                    break;
                case ShrineStoneType.Wealth:
                    ShrineEffectsManager.Global.wealthEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i].wealthEffect.SetActive(false);
                    }
                    break;
                case ShrineStoneType.Cold:
                    ShrineEffectsManager.Global.coldEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        Hero h = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                        Weapon2 w = h.inventory.equippedItem.GetComponent<Weapon2>();
                        if (w && w.coldEffect)
                        {
                            w.coldEffect.SetActive(false);
                        }
                    }
                    break;
                case ShrineStoneType.Fire:
                    ShrineEffectsManager.Global.fireEffectIsActive = false;
                    for (int i = 0; i < ShrineEffectsManager.Global.hero.ui.gameInfo.heroes.Count; i++)
                    {
                        Hero h = ShrineEffectsManager.Global.hero.ui.gameInfo.heroes[i];
                        Weapon2 w = h.inventory.equippedItem.GetComponent<Weapon2>();
                        if (w && w.fireEffect)
                        {
                            w.fireEffect.SetActive(false);
                        }
                    }
                    break;
                default:
                    Debug.LogError("ShrineEffect does not have case for ShrineStoneType " + stoneType, gameObject);
                    break;
            }

            // Leaving the manager's list before destruction means a later shrine of this type
            // starts a fresh effect instead of extending this one.
            ShrineEffectsManager.Global.effects.Remove(this);
            Destroy(gameObject);
        }
    }
    #endregion
}
