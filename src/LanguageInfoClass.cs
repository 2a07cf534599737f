/*
 * Describes one selectable language: its enum value, its name written in that language, and a
 * string ID. GetFancyDualString joins the translated name with the native name in brackets.
 */
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LanguageInfoClass
{
    public LanguageInfoClass(Language newLanguage, string newNativeString, string newStringID)
    {
        this.language = newLanguage;
        this.nativeString = newNativeString;
        this.stringID = newStringID;
    }

    /// <summary>
    /// Builds "&lt;GetString(stringID)&gt; (&lt;nativeString&gt;)". An empty stringID makes
    /// GetString return "???", giving "??? ()".
    /// </summary>
    public string GetFancyDualString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString(this.stringID));
        stringBuilder.Append(" (");
        stringBuilder.Append(this.nativeString);
        stringBuilder.Append(")");
        return stringBuilder.ToString();
    }

    public Language language;

    public string nativeString = "";

    public string stringID = "";
}
