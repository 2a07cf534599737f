/*
 * Refreshes the single-player HUD every LateUpdate from the hero's state. Health is shown as
 * "current / max" and attack power as one number, both through NumberHelper.NumberFormat. The
 * health box colour is blended between the red colour and the normal colour by the fraction of
 * health left. Once the game has more than one hero, the component turns itself off.
 */
using InControl;
using UnityEngine;
using UnityEngine.UI;

public class NewCanvas : MonoBehaviour
{
    public Hero hero;
    public Image roomCornerInfoImage;
    public Text roomCornerInfoText;

    public Text singleplayerHealthText;
    public Text singleplayerAttackPowerText;
    public Image singleplayerHealthBoxImage;
    public Color healthBoxImageNormalColor;
    public Color healthBoxImageRedColor;

    public GameObject singleplayerInteractionBox;
    public Image singleplayerInteractionButtonImage;
    public Text singleplayerInteractionText;

    public Sprite ps3UpSprite;
    public Sprite ps3DownSprite;
    public Sprite ps3LeftSprite;
    public Sprite ps3RightSprite;
    public Sprite ps3SelectSprite;
    public Sprite ps3StartSprite;
    public Sprite ps3TriangleSprite;
    public Sprite ps3CircleSprite;
    public Sprite ps3CrossSprite;
    public Sprite ps3SquareSprite;
    public Sprite ps3L1Sprite;
    public Sprite ps3L2Sprite;
    public Sprite ps3L3Sprite;
    public Sprite ps3R1Sprite;
    public Sprite ps3R2Sprite;
    public Sprite ps3R3Sprite;

    public Sprite xboxUpSprite;
    public Sprite xboxDownSprite;
    public Sprite xboxLeftSprite;
    public Sprite xboxRightSprite;
    public Sprite xboxBackSprite;
    public Sprite xboxStartSprite;
    public Sprite xboxYSprite;
    public Sprite xboxBSprite;
    public Sprite xboxASprite;
    public Sprite xboxXSprite;
    public Sprite xboxLBSprite;
    public Sprite xboxLTSprite;
    public Sprite xboxL3Sprite;
    public Sprite xboxRBSprite;
    public Sprite xboxRTSprite;
    public Sprite xboxR3Sprite;

    public void LateUpdate()
    {
        // Disabling takes effect from the next frame, so the updates below still run once in the
        // frame where a second hero appears.
        if (hero.ui.gameInfo.heroes.Count > 1)
        {
            GetComponent<NewCanvas>().enabled = false;
        }

        singleplayerHealthText.text = NumberHelper.NumberFormat(hero.health)
            + " / " + NumberHelper.NumberFormat(hero.maxHealth);

        // Shows an attack value of 0 whenever the equipped item has a Consumable component,
        // whatever the weapon damage would be. The equipped item must exist, because GetComponent
        // is called on it directly.
        int att = hero.GetCurrentBaseDamageWithWeapon();
        var consumable = hero.inventory.equippedItem.GetComponent<Consumable>();
        if (consumable != null)
        {
            att = 0;
        }
        singleplayerAttackPowerText.text = NumberHelper.NumberFormat(att);

        // Multiplying by 1f forces float division; for example 30 of 120 health gives 0.25, a
        // colour a quarter of the way from red to normal. Color.Lerp clamps its factor to the
        // range 0 to 1.
        float percentHP = hero.health * 1f / hero.maxHealth;
        singleplayerHealthBoxImage.color = 
            Color.Lerp(healthBoxImageRedColor, healthBoxImageNormalColor, percentHP);
    }
}
