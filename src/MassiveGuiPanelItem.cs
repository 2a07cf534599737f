/*
 * One row in a menu panel. Its fields carry the data for the action the row triggers, such as a
 * resolution, category, punishment, news id, hero or language, and are read by other code. SetText
 * wraps the label in rich-text size and colour tags and fills the star subtext. A static helper
 * turns a screen resolution into an "x:y" aspect-ratio string.
 */
using InControl;
using UnityEngine;

public class MassiveGuiPanelItem : MonoBehaviour
{
	public GUITexture background;
	public GUIText text;
	public GUIText textShadow;
	public string textOrig;
	public string textColor;
	public float descriptionLineSpacing;
	public int stars;
	public GUITexture icon;
	public GUITexture iconShadow;
	public MassiveGuiPanelItemAction action;
	public string subtextString;
	public int localAchievementIndex = -1;
	public GameObject correspondingGameObject;
	public string detailText;
	public string actionText;
	public string mobileActionText;
	public MassiveGuiCategory categoryToActivate;
    public int page;
    public Resolution resolution;
    public string resolutionString;
    public Punishment punishment;
    public string newsUpdateId;
    public int betterOrWorseValue;
    public EquipmentAttributeType autoEquip_EquipmentAttributeType;
    public string defaultTextString;
    public Hero keyboardCoopHero;
    public int antiAliasingAmount;
    public int heroIndexForControllerAssignment;
    public Challenge challenge;
    public bool useMobileScreenSize;
    public Vector2 mobileScreenSize;
    public Language languageToUse;
    public int setMonsterDensity;    

    //------------------------------------------------------------------------------

    public static string GetAspectRatioFromResolution(Resolution res)
    {
        // Finds the smallest whole number n for which ratio × n, rounded to 2 decimals, is a whole
        // number. For 1920×1080 the ratio is 1.777…, and n = 9 gives 16.00, so the result is
        // "16:9".
        float width = (float)res.width;
        float height = (float)res.height;
        float divided = width / height;
        int correctDivider = 0;
        do
        {
            correctDivider++;
        }
        while (System.Math.Round((decimal)(divided * correctDivider), 2) != Mathf.RoundToInt(divided * correctDivider));

        Vector2 aspectRatioNotSimplified = new Vector2((float)System.Math.Round((decimal)(divided * correctDivider), 2), correctDivider);

        // A ratio that simplifies to 8:5 is doubled, so 1280×800 returns "16:10".
        if (aspectRatioNotSimplified.x == 8)
        {
            aspectRatioNotSimplified *= 2;
        }


        return aspectRatioNotSimplified.x + ":" + aspectRatioNotSimplified.y;
    }
    
    public void ResizeForEquipment()
	{
		// Tightens line spacing and makes the background 12 px taller. Calling it twice adds 24
		// px.
		text.lineSpacing = 0.95f;
		textShadow.lineSpacing = 0.95f;
		Rect bgInset = background.pixelInset;
		bgInset.height += 12f;
		background.pixelInset = bgInset;
	}

	public void SetText(string newText, string color)
	{
		textOrig = newText;
		textColor = color;

		// Only text gets the rich-text markup; textShadow is left as it was. The size tag is
		// defaultFontSize × fontScale.
		text.text = "<size=" + FontSizeHelper.defaultFontSize * FontSizeHelper.fontScale + "><color=" + color + ">" + newText + "</color></size>";

		// Builds one "★" per star, so 3 gives "★★★". With 0 stars, subtextString keeps its
		// previous value.
		if ((stars) > 0)
		{
			string starStr = "";
			for (int i = 0; i < stars; i++)
			{
				starStr += "★";
			}
			this.subtextString = starStr;
		}
	}
}
