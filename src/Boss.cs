/*
 * Shared base for bosses: it extends Creature with treasure chests the boss keeps locked, a blood
 * color and a one-time health globe drop at half health. Slay is virtual and here only vibrates
 * every hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Boss : Creature
{
    public List<TreasureChest> treasureChests = new List<TreasureChest>();

    public Color bloodColor;

    public bool hasGivenHalfwayHealthGlobe;

    public virtual void Slay()
    {
        foreach (Hero heroe in hero.ui.gameInfo.heroes)
        {
            heroe.vibrator.AddVibration(0.4f, 0.2f);
        }
    }

    public void DropHalfwayHealthGlobeIfNeeded()
    {
        // Drops one globe once health reaches half, so a maxHealth of 1000 drops at 500 or below.
        // It is skipped under the no-globes punishment or in the 100 health challenge, and the
        // flag stops repeats.
        if (!hero.ui.punisher.finalPunishments.NoHealthGlobesFromSlainEnemies() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge && health <= (float)maxHealth * 0.5f && !hasGivenHalfwayHealthGlobe)
        {
            hasGivenHalfwayHealthGlobe = true;
            Hydra hydra = (Hydra)GetComponent(typeof(Hydra));
            // Hydra bosses drop the globe at the head, and other bosses at their own position.
            Vector3 pos = ((hydra != null) ? hydra.head.transform.position : base.transform.position);
            Monster.MakeLootFly(hero.ui.poolManager.PutHealthGlobeAtPosition(pos).gameObject);
        }
    }

    public void OpenTreasureChests()
    {
        if (treasureChests.Count <= 0)
        {
            return;
        }
        foreach (TreasureChest treasureChest in treasureChests)
        {
            // Unlocking each chest swaps its boss particles for a 100-particle burst, plays its
            // sound and shows its glow.
            treasureChest.lockedByBoss = false;
            treasureChest.bossParticles.enableEmission = false;
            treasureChest.bossParticlesFinale.Emit(100);
            hero.ui.vm.PlaySoundEffect(treasureChest.unbossedSound);
            treasureChest.unbossedGlow.gameObject.SetActive(true);
        }
    }

    public string GetLocalisedBossName()
    {
        if ((bool)GetComponent<Hydra>())
        {
            return LanguageManager.GetString("Character_Hydra");
        }
        if ((bool)GetComponent<Jazza>())
        {
            return LanguageManager.GetString("Character_Jazza");
        }
        // Bosses other than Hydra and Jazza get an empty name.
        return "";
    }
}
