/*
 * Draws a screen-space health bar for a creature with two GUITextures created in Start under the
 * UI's health-bar parent. One is a front bar sized to the health fraction. The other is a
 * translucent full-width copy behind it. Each LateUpdate converts the collider's world width to
 * pixels through the main camera and places both bars at the creature's screen point. Enable,
 * disable and destroy are mirrored onto both textures.
 */
using UnityEngine;

public class CreatureHealthBar : MonoBehaviour
{
    public BoxCollider2D coll;
    public GUITexture texture;
    public GUITexture backTexture;
    public Creature creature;
    public float worldWidth;

    public void Start()
    {
        Hero hero = Hero.GetHero();
        texture = ((GameObject) Instantiate(hero.ui.prefabMaster.creatureHealthBarGuiTexture)).GetComponent<GUITexture>();
        texture.transform.parent = hero.ui.creatureHealthBars;
        Vector3 position = texture.transform.localPosition;
        position.z = -1;
        texture.transform.localPosition = position;
        // World width is the collider width times the absolute x lossy scale. For example, size 2
        // at scale -1.5 gives 3 units, so flipped creatures still get a positive width.
        worldWidth = coll.size.x * Mathf.Abs(transform.lossyScale.x);
        backTexture = (GUITexture) Instantiate(texture);
        Color backColor = backTexture.color;
        // Alpha is 60/255, about 0.24, so the back bar shows faintly where health is missing.
        backColor.a = 60f/255f;
        backTexture.color = backColor;
        Vector3 backPosition = backTexture.transform.localPosition;
        // A z of -2, below the front bar's -1, layers the back bar behind it.
        backPosition.z = -2;
        backTexture.transform.localPosition = backPosition;
    }

    public void LateUpdate()
    {
        // The bar's pixel width is the screen-x distance between the world origin and a point
        // worldWidth units along x.
        float screenWidth = Camera.main.WorldToScreenPoint(new Vector3(worldWidth, 0, 0)).x - Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        Rect pixelInset = texture.pixelInset;
        // Multiplying by 1f forces float division. For example, health 30 of 40 gives 0.75 of the
        // full width.
        pixelInset.width = screenWidth * (creature.health / (creature.maxHealth * 1f));
        texture.pixelInset = pixelInset;
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        pixelInset = texture.pixelInset;
        // The bar is centred horizontally on the creature, with its bottom edge at the creature's
        // screen y.
        pixelInset.x = screenPoint.x - screenWidth * 0.5f;
        pixelInset.y = screenPoint.y;
        texture.pixelInset = pixelInset;
        Rect backPixelInset = backTexture.pixelInset;
        backPixelInset.width = screenWidth;
        // The back bar keeps the full width and shares the front bar's origin, so the front bar's
        // shrinking shows against it.
        backPixelInset.x = texture.pixelInset.x;
        backPixelInset.y = texture.pixelInset.y;
        backTexture.pixelInset = backPixelInset;
    }

    public void OnDestroy()
    {
        if (texture != null)
            Destroy(texture.gameObject);
        if (backTexture != null)
            Destroy(backTexture.gameObject);
    }

    public void OnDisable()
    {
        if (texture != null)
            texture.gameObject.SetActive(false);
        if (backTexture != null)
            backTexture.gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        if (texture != null)
            texture.gameObject.SetActive(true);
        if (backTexture != null)
            backTexture.gameObject.SetActive(true);
    }
}
