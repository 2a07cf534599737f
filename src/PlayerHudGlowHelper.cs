/*
 * Flashes a glow over the heart, coin, key and soul icons when the hero's matching count rises;
 * souls also flash when they drop to zero. Start records a baseline, and each LateUpdate compares
 * the hero's counts to it, restarts that icon's fade helper on a change, and sets every glow's
 * alpha.
 */
using UnityEngine;

public class PlayerHudGlowHelper : MonoBehaviour
{
    public PlayerHud hud;

    public GUITexture heartGlow;

    public GUITexture coinGlow;

    public GUITexture keyGlow;

    public GUITexture soulGlow;

    public GUITexture swordGlow;

    public SmoothStepHelper sshHeartGlow;

    public SmoothStepHelper sshCoinGlow;

    public SmoothStepHelper sshKeyGlow;

    public SmoothStepHelper sshSoulGlow;

    public SmoothStepHelper sshSwordGlow;

    public int lastHealthCount;

    public int lastCoinCount;

    public int lastKeyCount;

    public int lastAttackCount;

    public int lastSoulCount;

    /// <summary>
    /// This reads hud.hero, so the panel must already have its hero from PlayerHud.Init.
    /// </summary>
    public void Start()
    {
        lastHealthCount = hud.hero.health;
        lastCoinCount = hud.hero.coins;
        lastKeyCount = hud.hero.smallKeys;
        lastSoulCount = hud.hero.souls;
        sshHeartGlow = SmoothStepHelper.CreateWithDuration(0.01f);
        sshCoinGlow = SmoothStepHelper.CreateWithDuration(0.01f);
        sshKeyGlow = SmoothStepHelper.CreateWithDuration(0.01f);
        sshSoulGlow = SmoothStepHelper.CreateWithDuration(0.01f);
    }

    public void LateUpdate()
    {
        // Baselines move only when a count rises, so after a drop the glow fires only once the old
        // mark is passed. For example, health going 10, 8, 10 stays dark, while 12 glows and
        // becomes the new baseline.
        if (hud.hero.health > lastHealthCount)
        {
            sshHeartGlow = SmoothStepHelper.CreateWithDuration(0.66f);
            lastHealthCount = hud.hero.health;
        }

        if (hud.hero.coins > lastCoinCount)
        {
            sshCoinGlow = SmoothStepHelper.CreateWithDuration(0.66f);
            lastCoinCount = hud.hero.coins;
        }

        if (hud.hero.smallKeys > lastKeyCount)
        {
            sshKeyGlow = SmoothStepHelper.CreateWithDuration(0.66f);
            lastKeyCount = hud.hero.smallKeys;
        }

        // Spending souls down to zero also glows and resets the baseline to 0, so the next soul
        // gained glows again.
        if (hud.hero.souls > lastSoulCount || (lastSoulCount > 0 && hud.hero.souls == 0))
        {
            sshSoulGlow = SmoothStepHelper.CreateWithDuration(0.66f);
            lastSoulCount = hud.hero.souls;
        }

        // Alpha runs from 0.5 at the start of each fade to 0 at full progress.
        Color color = heartGlow.color;
        color.a = Mathf.SmoothStep(0.5f, 0f, sshHeartGlow.GetPercentage());
        heartGlow.color = color;
        Color color2 = coinGlow.color;
        color2.a = Mathf.SmoothStep(0.5f, 0f, sshCoinGlow.GetPercentage());
        coinGlow.color = color2;
        Color color3 = keyGlow.color;
        color3.a = Mathf.SmoothStep(0.5f, 0f, sshKeyGlow.GetPercentage());
        keyGlow.color = color3;
        Color color4 = soulGlow.color;
        color4.a = Mathf.SmoothStep(0.5f, 0f, sshSoulGlow.GetPercentage());
        soulGlow.color = color4;
    }
}
