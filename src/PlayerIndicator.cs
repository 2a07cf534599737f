/*
 * Keeps a name marker with a down arrow floating over a hero. Init links the marker and the hero
 * and reads two height offsets from the hero's indicator points. Reposition, run every LateUpdate,
 * projects the hero's position plus the chosen offset through the main camera and moves the
 * texture, text and shadow there.
 */
using UnityEngine;

public class PlayerIndicator : MonoBehaviour
{
    public Hero hero;

    public GUITexture texture;

    public float origYOffset;

    public float origYOffsetNonMelee;

    public GUIText text;

    public GUIText textShadow;

    public Color green;

    public Color red;

    public Color blue;

    public Color pink;

    public Color purple;

    public Color turquoise;

    public Color orange;

    public Color yellow;

    public Color textGreen;

    public Color textRed;

    public Color textBlue;

    public Color textPink;

    public Color textPurple;

    public Color textTurquoise;

    public Color textOrange;

    public Color textYellow;

    public void SetName(string newName)
    {
        // The arrow line is drawn at size 14 under the name, and the shadow copies the finished
        // text so the two always match.
        text.text = newName + "\n<size=14>▼</size>";
        textShadow.text = text.text;
    }

    public void Init(Hero newHero)
    {
        hero = newHero;
        hero.playerIndicator = this;
        origYOffset = hero.player.indicatorPoint.transform.localPosition.y;
        origYOffsetNonMelee = hero.player.indicatorPointNonMelee.transform.localPosition.y;
        text.lineSpacing = 0.75f;
        textShadow.lineSpacing = 0.75f;
        base.gameObject.SetActive(true);
        Reposition();
    }

    public void LateUpdate()
    {
        Reposition();
    }

    public void Reposition()
    {
        // The melee offset applies only to a living hero holding an Axe or a Katana; dead heroes
        // and all other weapons use the non-melee point.
        float yOffset = ((!hero.isAlive || !(hero.inventory.equippedItem.gameObject.GetComponent<Axe>() != null) && !(hero.inventory.equippedItem.gameObject.GetComponent<Katana>() != null)) ? origYOffsetNonMelee : origYOffset);
        Vector3 vector = Camera.main.WorldToScreenPoint(hero.transform.position + (Vector3)new Vector2(0f, yOffset));
        Rect pixelInset = texture.pixelInset;
        // The texture is centred horizontally on the projected point with its bottom edge on it,
        // and the shadow sits one pixel right of and one pixel below the text.
        pixelInset.x = vector.x - texture.pixelInset.width * 0.5f;
        pixelInset.y = vector.y;
        texture.pixelInset = pixelInset;
        Vector2 pixelOffset = text.pixelOffset;
        pixelOffset.x = vector.x;
        pixelOffset.y = vector.y;
        text.pixelOffset = pixelOffset;
        Vector2 pixelOffset2 = textShadow.pixelOffset;
        pixelOffset2.x = text.pixelOffset.x + 1f;
        pixelOffset2.y = text.pixelOffset.y - 1f;
        textShadow.pixelOffset = pixelOffset2;
    }
}
