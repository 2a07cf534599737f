/*
 * Data for one shrine stone: its text IDs, color and type, plus the renderers, particles and
 * sounds that Shrine toggles and plays on activation. Both properties resolve their text through
 * LanguageManager on every read.
 */
using System.Text;
using UnityEngine;

public class ShrineStone : MonoBehaviour
{
    #region PUBLIC_VARS
    public string shrineName;
    public string shrineNameStringID;
    public string shrineDescriptionStringID;
    public Color fontColor;
    [TextArea(4, 10)]
    public string description;
    public ShrineStoneType type;

    public Texture popUpIconTexture;
    public ParticleSystem particles;
    public GameObject smallStoneObject;

    [Header("Stone Stuff")]
    public SpriteRenderer spriteRenderer;
    public ParticleSystem activationParticles;
    public SpriteRenderer glow;
    public SpriteRenderer shadow;
    public AudioSource activationSound;
    public AudioSource activationSound2;
    #endregion

    #region PROPERTIES
    public string LocalisedShrineName
    {
        get
        {
            return LanguageManager.GetString(shrineNameStringID);
        }
    }

    /// <summary>
    /// Builds two bullet lines: the stone's own description, then the lasts-60-seconds line that
    /// every stone shares.
    /// </summary>
    public string LocalisedShrineDescription
    {
        get
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("• ");
            sb.Append(LanguageManager.GetString(shrineDescriptionStringID));
            sb.Append("\n• ");
            sb.Append(LanguageManager.GetString("Shrine_Lasts60Seconds"));
            return sb.ToString();
        }
    }
    #endregion
}
