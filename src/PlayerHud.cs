/*
 * Drives one player's status panel. Init binds it to a hero and registers it with the shared hud
 * manager, then LateUpdate rewrites every stat label each frame from the hero's live values. The
 * same pass lays out the interaction prompt above the panel, trimming its text with an ellipsis
 * until it fits the panel's width, and rebuilds the prompt's four border strips around the resized
 * background. It also scales the health bar, fades the glow started by ShowDamageGlow, and pins
 * the soul object under the heart icon in world space.
 */
using System.Text;
using UnityEngine;

public class PlayerHud : MonoBehaviour
{
    public Hero hero;

    public InteractionText interactionText;

    public GUITexture background;

    public GUITexture backgroundBlackTop;

    public GUITexture bevel;

    public GUITexture avatar;

    public GUITexture avatarWall;

    public GUIText nameText;

    public GUIText nameTextShadow;

    public GUITexture heart;

    public GUIText healthText;

    public GUITexture sword;

    public GUIText attackText;

    public GUIText soulText;

    public GUITexture key;

    public GUIText keyText;

    public GUITexture coin;

    public GUIText coinText;

    public Color backgroundGreen;

    public Color backgroundRed;

    public Color backgroundYellow;

    public Color backgroundBlue;

    public Color backgroundTurquoise;

    public Color backgroundOrange;

    public Color backgroundPurple;

    public Color backgroundPink;

    public PlayerHudIsShaking isShaking;

    public PlayerHudItemPopUp itemPopUp;

    public GUITexture healthBar;

    public GUITexture healthBarBackground;

    public GUITexture healthBarWhiteLine;

    public GUITexture damageGlow;

    public SmoothStepHelper sshDamageGlow;

    public GameObject soul;

    private void IncreaseGuiTextPixelOffsetYByAmount(GUIText gText, float yAmount)
    {
        gText.pixelOffset = new Vector2(gText.pixelOffset.x, gText.pixelOffset.y + yAmount);
    }

    /// <summary>
    /// LateUpdate does nothing until this has run, because it skips every step while hero is null.
    /// The Contains check means a repeat Init never lists this panel twice, and the order of
    /// registration is the left-to-right order PlayerHudManager uses.
    /// </summary>
    public void Init(Hero newHero)
    {
        hero = newHero;
        PlayerHud component = GetComponent<PlayerHud>();
        if (!hero.ui.playerHudManager.huds.Contains(component))
        {
            hero.ui.playerHudManager.huds.Add(component);
        }
        base.gameObject.name = "Player" + hero.player.number + "HUD";
        // Player 1's labels are nudged up one pixel, and the other players keep their prefab
        // offsets.
        if (hero.player.number == 1)
        {
            IncreaseGuiTextPixelOffsetYByAmount(nameText, 1f);
            IncreaseGuiTextPixelOffsetYByAmount(healthText, 1f);
            IncreaseGuiTextPixelOffsetYByAmount(attackText, 1f);
            IncreaseGuiTextPixelOffsetYByAmount(soulText, 1f);
            IncreaseGuiTextPixelOffsetYByAmount(keyText, 1f);
            IncreaseGuiTextPixelOffsetYByAmount(coinText, 1f);
        }
        GUIText component2 = interactionText.GetComponent<GUIText>();
        component2.pixelOffset = new Vector2(component2.pixelOffset.x, 107f);
        SetName(hero.player.displayName);
        itemPopUp.Hide();
        hero.interactionText = interactionText;
        sshDamageGlow = SmoothStepHelper.CreateWithDuration(0.01f);
    }

    public void SetName(string newName)
    {
        nameText.text = newName;
        nameTextShadow.text = newName;
    }

    /// <summary>
    /// Replaces the helper rather than reusing it, so a new hit restarts the 1.5 fade from the full
    /// 0.45 alpha even while an earlier fade is still running.
    /// </summary>
    public void ShowDamageGlow()
    {
        sshDamageGlow = SmoothStepHelper.CreateWithDuration(1.5f);
    }

    public void LateUpdate()
    {
        // Nothing is drawn until Init has assigned a hero.
        if (!(hero == null))
        {
            healthText.text = NumberHelper.NumberFormat(hero.health) + " / " + NumberHelper.NumberFormat(hero.maxHealth);
            attackText.text = NumberHelper.NumberFormat(hero.GetCurrentBaseDamageWithWeapon());
            soulText.text = NumberHelper.NumberFormat(hero.souls) + " / " + NumberHelper.NumberFormat(hero.maxSouls);
            keyText.text = hero.smallKeys.ToString();
            coinText.text = NumberHelper.NumberFormat(hero.coins);
            if (interactionText.gameObject.activeSelf)
            {
                // Stacks the prompt box 4 pixels above the top edge of the panel background, which
                // is its y plus its height.
                Rect pixelInset = interactionText.background.pixelInset;
                pixelInset.y = background.pixelInset.y + background.pixelInset.height + 4f;
                interactionText.background.pixelInset = pixelInset;
                interactionText.UpdateBackgroundWidth();
                // Each pass cuts four characters and appends an ellipsis, so the first pass swaps
                // the last four characters for "..." and each later pass drops one more. For
                // example, "Open chest" becomes "Open c..." and then "Open ...", stopping once the
                // measured width no longer exceeds the panel's.
                if (interactionText.background.pixelInset.width > background.pixelInset.width)
                {
                    bool flag = true;
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append(interactionText.thisGuiText.text);
                    while (flag)
                    {
                        stringBuilder.Length -= 4;
                        stringBuilder.Append("...");
                        interactionText.thisGuiText.text = stringBuilder.ToString();
                        interactionText.UpdateBackgroundWidth();
                        if (interactionText.background.pixelInset.width <= background.pixelInset.width)
                        {
                            flag = false;
                        }
                    }
                }
                // The text sits 8 pixels above the box bottom. The borders are rebuilt from the
                // possibly trimmed width: the top strip goes on the upper edge and the bottom
                // strip one pixel below the box. The side strips sit just outside each side and
                // are 2 pixels taller, so they cover the corners.
                GUIText thisGuiText = interactionText.thisGuiText;
                Vector2 pixelOffset = thisGuiText.pixelOffset;
                pixelOffset.y = interactionText.background.pixelInset.y + 8f;
                thisGuiText.pixelOffset = pixelOffset;
                Rect pixelInset2 = interactionText.borderTop.pixelInset;
                pixelInset2.y = interactionText.background.pixelInset.y + interactionText.background.pixelInset.height;
                pixelInset2.width = interactionText.background.pixelInset.width;
                interactionText.borderTop.pixelInset = pixelInset2;
                Rect pixelInset3 = interactionText.borderBottom.pixelInset;
                pixelInset3.y = interactionText.background.pixelInset.y - 1f;
                pixelInset3.width = interactionText.background.pixelInset.width;
                interactionText.borderBottom.pixelInset = pixelInset3;
                Rect pixelInset4 = interactionText.borderRight.pixelInset;
                pixelInset4.x = interactionText.background.pixelInset.x + interactionText.background.pixelInset.width;
                pixelInset4.y = interactionText.background.pixelInset.y - 1f;
                pixelInset4.height = interactionText.background.pixelInset.height + 2f;
                interactionText.borderRight.pixelInset = pixelInset4;
                Rect pixelInset5 = interactionText.borderLeft.pixelInset;
                pixelInset5.height = interactionText.background.pixelInset.height + 2f;
                pixelInset5.y = interactionText.background.pixelInset.y - 1f;
                pixelInset5.x = interactionText.background.pixelInset.x - 1f;
                interactionText.borderLeft.pixelInset = pixelInset5;
            }
            // The pop-up's height depends on the prompt's, so it is repositioned only after the
            // prompt layout above.
            if (itemPopUp.gameObject.activeSelf)
            {
                itemPopUp.Reposition();
            }
            // The health fraction scales the bar to the background width minus 2 pixels of frame.
            // For example, 30 of 120 health on a 102-pixel background gives (102 - 2) * 0.25 = 25
            // pixels.
            float num = (float)hero.health * 1f / (float)hero.maxHealth;
            Rect pixelInset6 = healthBar.pixelInset;
            pixelInset6.width = (healthBarBackground.pixelInset.width - 2f) * num;
            healthBar.pixelInset = pixelInset6;
            Color color = damageGlow.color;
            // Glow alpha eases from 0.45 at the start of the fade to 0 at full progress.
            color.a = Mathf.SmoothStep(0.45f, 0f, sshDamageGlow.GetPercentage());
            damageGlow.color = color;
            // Converts a point centred under the heart icon, 14 pixels below its bottom, through
            // the camera above the GUI into world space. The soul object is moved there and its
            // local z is then forced to 200.
            Rect screenRect = heart.GetScreenRect();
            Vector3 position = hero.ui.aboveTheGuiCamera.ScreenToWorldPoint(new Vector3(screenRect.center.x, screenRect.yMin - 14f, 0f));
            soul.transform.position = position;
            Vector3 localPosition = soul.transform.localPosition;
            localPosition.z = 200f;
            soul.transform.localPosition = localPosition;
            if (interactionText.controllerButton.gameObject.activeSelf)
            {
                Vector2 pixelOffset2 = interactionText.controllerButton.pixelOffset;
                pixelOffset2.x = 7f;
                pixelOffset2.y = 103f;
                interactionText.controllerButton.pixelOffset = pixelOffset2;
            }
        }
    }
}
