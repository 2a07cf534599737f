/// <summary>
/// One optional difficulty modifier offered by the Punisher: its kind, the PlayerPrefs and
/// language key it is kept and named under, and whether it is switched on.
/// </summary>
[System.Serializable]
public class Punishment
{
    public PunishmentType type;
    public string prefName;
    public bool isEnabled;
}
