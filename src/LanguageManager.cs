/*
 * Loads key=value string tables from INI files under StreamingAssets and serves translated text by
 * string ID through static helpers. Awake keeps one persistent instance in Global and picks a
 * first-run language from the system language. It then loads English into defaultEnglishDictionary
 * before loading the saved language into currentLanguageDictionary. GetString looks in the current
 * table first, then falls back to English, then to "???". The room, achievement, NPC and loot
 * helpers and the Russian count helpers each turn their input into a string ID and resolve it
 * through GetString. Lookups through GetString read Global, so an instance must have run Awake
 * before them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    /// <summary>
    /// The single live instance, whose tables the static helpers read. It stays null until an
    /// instance has run Awake.
    /// </summary>
    public static LanguageManager Global;

    /// <summary>
    /// Fallback table, filled in Awake from the English file. GetString uses it when the current
    /// table lacks a key or holds an empty value for it.
    /// </summary>
    public Dictionary<string, string> defaultEnglishDictionary = new Dictionary<string, string>();

    /// <summary>
    /// Table for the chosen language, which GetString searches first. A key whose value is empty
    /// here is treated as missing.
    /// </summary>
    public Dictionary<string, string> currentLanguageDictionary = new Dictionary<string, string>();

    /// <summary>
    /// Display data per language, rebuilt in Awake. It also holds a Language.Null entry with empty
    /// strings.
    /// </summary>
    public Dictionary<Language, LanguageInfoClass> dictionary_languageEnums_languageInfoClasses = new Dictionary<Language, LanguageInfoClass>();

    /// <summary>
    /// Credit text per language. Only some languages have an entry, so indexing with any other key
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<Language, string> dictionary_languages_translatorNames = new Dictionary<Language, string>();

    /// <summary>
    /// Maps a file name without extension to a language. The keys match the enum names that
    /// LoadLanguageIntoDictionary uses to build file paths.
    /// </summary>
    public Dictionary<string, Language> dictionary_filenamesWithoutExtensions_languageEnums = new Dictionary<string, Language>();

    public void Awake()
    {
        // Unity's overloaded bool is false for a destroyed object, so a stale Global does not
        // block a new instance. Any other live instance makes this duplicate remove itself before
        // it touches settings.
        if (LanguageManager.Global && LanguageManager.Global != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        LanguageManager.Global = this;
        // Persisting the object keeps the loaded tables through scene loads.
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        // SettingsManager.Global must already be set here, because this Awake reads it and may
        // change and save its language.
        SavedSettings savedSettings = SettingsManager.Global.savedSettings;
        // First-run detection. It runs only until languageHasBeenSet is saved as true, so later
        // launches keep whatever language is saved.
        if (!savedSettings.languageHasBeenSet)
        {
            UnityEngine.Debug.Log("LANGUAGE: savedSettings.languageHasBeenSet is false.");
            Language language = Language.English;
            // Only an English or Null saved language is replaced by the system language; any other
            // saved value is kept as it is.
            if (savedSettings.language == language || savedSettings.language == Language.Null)
            {
                SystemLanguage systemLanguage = Application.systemLanguage;

                // Both Chinese values map to ChineseSimplified, and Portuguese maps to
                // PortugueseBrazil. Any system language not listed here, ChineseTraditional for
                // example, falls back to English.
                switch (systemLanguage)
                {
                    case SystemLanguage.Chinese:
                        savedSettings.language = Language.ChineseSimplified;
                        break;
                    case SystemLanguage.ChineseSimplified:
                        savedSettings.language = Language.ChineseSimplified;
                        break;
                    case SystemLanguage.Finnish:
                        savedSettings.language = Language.Finnish;
                        break;
                    case SystemLanguage.French:
                        savedSettings.language = Language.French;
                        break;
                    case SystemLanguage.Italian:
                        savedSettings.language = Language.Italian;
                        break;
                    case SystemLanguage.Polish:
                        savedSettings.language = Language.Polish;
                        break;
                    case SystemLanguage.Russian:
                        savedSettings.language = Language.Russian;
                        break;
                    case SystemLanguage.Spanish:
                        savedSettings.language = Language.Spanish;
                        break;
                    case SystemLanguage.Japanese:
                        savedSettings.language = Language.Japanese;
                        break;
                    case SystemLanguage.German:
                        savedSettings.language = Language.German;
                        break;
                    case SystemLanguage.Turkish:
                        savedSettings.language = Language.Turkish;
                        break;
                    case SystemLanguage.Portuguese:
                        savedSettings.language = Language.PortugueseBrazil;
                        break;
                    case SystemLanguage.Slovenian:
                        savedSettings.language = Language.Slovenian;
                        break;
                    case SystemLanguage.Korean:
                        savedSettings.language = Language.Korean;
                        break;
                    default:
                        savedSettings.language = language;
                        break;
                }
            }
            // Setting the flag and saving here makes the detection above happen once only.
            savedSettings.languageHasBeenSet = true;
            SettingsManager.Global.SaveSettings();
        }
        UnityEngine.Debug.Log("LOADING ENGLISH...");
        // English must go into the default table first so that GetString has a fallback for every
        // key the chosen language lacks. If the saved language is English, both tables end up
        // holding the English file.
        this.LoadLanguageIntoDictionary(Language.English, true);
        UnityEngine.Debug.Log("FINISHED LOADING ENGLISH.");
        UnityEngine.Debug.Log("LOADING DEFAULT LANGUAGE FROM SAVED SETTINGS...");
        // A Null saved language is loaded as English. Because this load runs last, currentLanguage
        // names the saved language whenever its file exists.
        this.LoadLanguageIntoDictionary(SettingsManager.Global.savedSettings.language, false);
        UnityEngine.Debug.Log("DONE LOADING DEFAULT LANGUAGE FROM SAVED SETTINGS.");
        // Each table is cleared before it is filled, because Dictionary.Add throws on a key
        // already present, so running Awake again on this component still rebuilds cleanly.
        this.dictionary_languages_translatorNames.Clear();
        this.dictionary_languages_translatorNames.Add(Language.Finnish, "Aino Virta & Eero Laine");
        this.dictionary_languages_translatorNames.Add(Language.French, "Pierre Lambert");
        this.dictionary_languages_translatorNames.Add(Language.German, "Nachtfalke, kfx, & Hans Becker");
        this.dictionary_languages_translatorNames.Add(Language.Italian, "Marco Rossi");
        this.dictionary_languages_translatorNames.Add(Language.Japanese, "Example Localization Co.");
        this.dictionary_languages_translatorNames.Add(Language.Latin, "Ivan Petrov");
        this.dictionary_languages_translatorNames.Add(Language.PortugueseBrazil, "Rafael Souza");
        this.dictionary_languages_translatorNames.Add(Language.Russian, "Ivan Petrov");
        this.dictionary_languages_translatorNames.Add(Language.ChineseSimplified, "Wei Zhang");
        this.dictionary_languages_translatorNames.Add(Language.Romanian, "Andrei Popescu");
        this.dictionary_languages_translatorNames.Add(Language.Slovenian, "Luka Novak");
        this.dictionary_languages_translatorNames.Add(Language.Spanish, "Carlos Ruiz");
        this.dictionary_languages_translatorNames.Add(Language.Turkish, "M. Yilmaz");
        this.dictionary_languages_translatorNames.Add(Language.Polish, "Jan Kowalski");
        this.dictionary_languages_translatorNames.Add(Language.Korean, "Example Translation Team");
        this.dictionary_languageEnums_languageInfoClasses.Clear();
        // The Null entry has empty strings, so GetFancyDualString on it yields "??? ()".
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Null, new LanguageInfoClass(Language.Null, "", ""));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.English, new LanguageInfoClass(Language.English, "English", "Language_English"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Spanish, new LanguageInfoClass(Language.Spanish, "Español", "Language_Spanish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.French, new LanguageInfoClass(Language.French, "Français", "Language_French"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.PortugueseBrazil, new LanguageInfoClass(Language.PortugueseBrazil, "Português-Brasil", "Language_PortugueseBrazil"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Japanese, new LanguageInfoClass(Language.Japanese, "日本語", "Language_Japanese"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.German, new LanguageInfoClass(Language.German, "Deutsch", "Language_German"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Turkish, new LanguageInfoClass(Language.Turkish, "Türkçe", "Language_Turkish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Italian, new LanguageInfoClass(Language.Italian, "Italiano", "Language_Italian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Dutch, new LanguageInfoClass(Language.Dutch, "Nederlands", "Language_Dutch"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Danish, new LanguageInfoClass(Language.Danish, "Dansk", "Language_Danish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Finnish, new LanguageInfoClass(Language.Finnish, "Suomi", "Language_Finnish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Bulgarian, new LanguageInfoClass(Language.Bulgarian, "Български", "Language_Bulgarian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Czech, new LanguageInfoClass(Language.Czech, "čeština", "Language_Czech"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Greek, new LanguageInfoClass(Language.Greek, "Ελληνικά", "Language_Greek"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Hungarian, new LanguageInfoClass(Language.Hungarian, "Magyar", "Language_Hungarian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Korean, new LanguageInfoClass(Language.Korean, "한국어", "Language_Korean"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Norwegian, new LanguageInfoClass(Language.Norwegian, "Norsk", "Language_Norwegian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Polish, new LanguageInfoClass(Language.Polish, "Polski", "Language_Polish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Portuguese, new LanguageInfoClass(Language.Portuguese, "Português", "Language_Portuguese"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Russian, new LanguageInfoClass(Language.Russian, "Русский", "Language_Russian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Romanian, new LanguageInfoClass(Language.Romanian, "Română", "Language_Romanian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Swedish, new LanguageInfoClass(Language.Swedish, "Svenska", "Language_Swedish"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.ChineseSimplified, new LanguageInfoClass(Language.ChineseSimplified, "简体中文", "Language_ChineseSimplified"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.ChineseTraditional, new LanguageInfoClass(Language.ChineseTraditional, "繁體中文", "Language_ChineseTraditional"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Thai, new LanguageInfoClass(Language.Thai, "ไทย", "Language_Thai"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Ukrainian, new LanguageInfoClass(Language.Ukrainian, "Українська", "Language_Ukrainian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Slovenian, new LanguageInfoClass(Language.Slovenian, "Slovenski jezik", "Language_Slovenian"));
        this.dictionary_languageEnums_languageInfoClasses.Add(Language.Latin, new LanguageInfoClass(Language.Latin, "Latine", "Language_Latin"));
        // There is no "Null" key, so GetLanguageEnumFromFilenameWithoutExtension returns
        // Language.Null with a warning for that name.
        this.dictionary_filenamesWithoutExtensions_languageEnums.Clear();
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("English", Language.English);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Spanish", Language.Spanish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("French", Language.French);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("PortugueseBrazil", Language.PortugueseBrazil);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Japanese", Language.Japanese);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("German", Language.German);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Turkish", Language.Turkish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Italian", Language.Italian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Dutch", Language.Dutch);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Danish", Language.Danish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Finnish", Language.Finnish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Bulgarian", Language.Bulgarian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Czech", Language.Czech);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Greek", Language.Greek);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Hungarian", Language.Hungarian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Korean", Language.Korean);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Norwegian", Language.Norwegian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Polish", Language.Polish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Portuguese", Language.Portuguese);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Russian", Language.Russian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Romanian", Language.Romanian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Swedish", Language.Swedish);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("ChineseSimplified", Language.ChineseSimplified);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("ChineseTraditional", Language.ChineseTraditional);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Thai", Language.Thai);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Ukrainian", Language.Ukrainian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Slovenian", Language.Slovenian);
        this.dictionary_filenamesWithoutExtensions_languageEnums.Add("Latin", Language.Latin);
    }

    /// <summary>
    /// Picks the Russian form from the last two digits and the last digit. 11 to 14 take PluralB;
    /// otherwise a last digit of 1 takes Singular, 2 to 4 take PluralA, and anything else takes
    /// PluralB. For example, 21 gives Singular, 23 gives PluralA, 112 gives PluralB and 0 gives
    /// PluralB. A negative count gives a negative remainder in C#, so -1 lands in PluralB.
    /// </summary>
    public static string GetRussianSoulStringFromSouls(int souls)
    {
        int num = souls % 10;
        int num2 = souls % 100;
        string stringIDConst;
        // The teens are tested first. Without this check, 11 would match the last-digit-1 rule and
        // 12 to 14 would match the PluralA rule.
        if (num2 == 11 || num2 == 12 || num2 == 13 || num2 == 14)
        {
            stringIDConst = "Russian_Soul_PluralB";
        }
        else if (num == 1)
        {
            stringIDConst = "Russian_Soul_Singular";
        }
        else if (num == 2 || num == 3 || num == 4)
        {
            stringIDConst = "Russian_Soul_PluralA";
        }
        else
        {
            stringIDConst = "Russian_Soul_PluralB";
        }
        return LanguageManager.GetString(stringIDConst);
    }

    /// <summary>
    /// Follows the same digit rules as GetRussianSoulStringFromSouls, with coin IDs. 1 and 31 give
    /// Singular, 4 and 104 give PluralA, and 13 and 25 give PluralB.
    /// </summary>
    public static string GetRussianCoinStringFromCoins(int coins)
    {
        int num = coins % 10;
        int num2 = coins % 100;
        string stringIDConst;
        if (num2 == 11 || num2 == 12 || num2 == 13 || num2 == 14)
        {
            stringIDConst = "Russian_Coin_PluralB";
        }
        else if (num == 1)
        {
            stringIDConst = "Russian_Coin_Singular";
        }
        else if (num == 2 || num == 3 || num == 4)
        {
            stringIDConst = "Russian_Coin_PluralA";
        }
        else
        {
            stringIDConst = "Russian_Coin_PluralB";
        }
        return LanguageManager.GetString(stringIDConst);
    }

    /// <summary>
    /// Uses the same digit tests as the soul and coin helpers, but a last digit of 1 also yields
    /// the PluralA ID, so only two IDs are ever returned. For example, 1, 3 and 22 give PluralA,
    /// while 11, 5 and 0 give PluralB.
    /// </summary>
    public static string GetRussianPunishmentsActiveStringFromPunishments(int punishments)
    {
        int num = punishments % 10;
        int num2 = punishments % 100;
        string stringIDConst;
        if (num2 == 11 || num2 == 12 || num2 == 13 || num2 == 14)
        {
            stringIDConst = "Russian_PunishmentsActive_PluralB";
        }
        else if (num == 1)
        {
            stringIDConst = "Russian_PunishmentsActive_PluralA";
        }
        else if (num == 2 || num == 3 || num == 4)
        {
            stringIDConst = "Russian_PunishmentsActive_PluralA";
        }
        else
        {
            stringIDConst = "Russian_PunishmentsActive_PluralB";
        }
        return LanguageManager.GetString(stringIDConst);
    }

    /// <summary>
    /// Returns Language.Null with a warning for any name not in the table. The default string
    /// comparer is ordinal and case-sensitive, so "english" also misses.
    /// </summary>
    public static Language GetLanguageEnumFromFilenameWithoutExtension(string filenameWithoutExtension)
    {
        Language result = Language.Null;
        if (LanguageManager.Global.dictionary_filenamesWithoutExtensions_languageEnums.ContainsKey(filenameWithoutExtension))
        {
            result = LanguageManager.Global.dictionary_filenamesWithoutExtensions_languageEnums[filenameWithoutExtension];
        }
        else
        {
            UnityEngine.Debug.LogWarning("WARNING: dictionary_filenamesWithoutExtensions_languageEnums does not contain key for " + filenameWithoutExtension);
        }
        return result;
    }

    /// <summary>
    /// Ends with a slash so that a file name can be appended directly, as
    /// LoadLanguageIntoDictionary does with the enum name plus ".ini".
    /// </summary>
    public static string LanguageFilesPath
    {
        get
        {
            return Application.streamingAssetsPath + "/LanguageFiles/";
        }
    }

    /// <summary>
    /// Parses one language file into either the English fallback table or the current table. The
    /// enum name gives the file name: Language.German reads LanguageFiles/German.ini. For the
    /// current table only, Language.Null is loaded as English.
    /// </summary>
    public void LoadLanguageIntoDictionary(Language newLanguage, bool loadIntoDefaultDictionary)
    {
        if (!loadIntoDefaultDictionary && newLanguage == Language.Null)
        {
            newLanguage = Language.English;
        }
        string str = newLanguage.ToString();
        string path = LanguageManager.LanguageFilesPath + str + ".ini";
        // A missing file only logs a warning; both tables and currentLanguage stay as they were.
        if (System.IO.File.Exists(path))
        {
            // Set whenever the file exists, for either target table, so the English fallback load
            // in Awake sets it too.
            this.currentLanguage = newLanguage;
            UnityEngine.Debug.Log("Loading language file: " + path);
            string text = System.IO.File.ReadAllText(path);
            // A file of three characters or fewer is passed over without clearing, so the target
            // table keeps its earlier entries.
            if (text.Length > 3)
            {
                if (loadIntoDefaultDictionary)
                {
                    this.defaultEnglishDictionary.Clear();
                }
                else
                {
                    this.currentLanguageDictionary.Clear();
                }
                // The alternation tries \r\n before the single characters, so Windows, old Mac and
                // Unix line ends each count as one break.
                string[] array = System.Text.RegularExpressions.Regex.Split(text, "\r\n|\r|\n");
                foreach (string s in array)
                {
                    string text2 = s.Trim();
                    string text3 = "=";
                    // Section headers such as [Main], lines without '=', and lines of three
                    // characters or fewer after trimming are skipped. For example, "A=b" is
                    // dropped while "A=bc" is kept.
                    if (text2.Length > 3 && text2.Substring(0, 1) != "[" && text2.Contains(text3))
                    {
                        string[] array3 = text2.Split(new string[]
                        {
                            text3
                        }, StringSplitOptions.None);
                        if (array3.Length >= 1)
                        {
                            // The key is the text before the first '=', trimmed, so "Key = value"
                            // and "Key=value" store the same key.
                            string text4 = array3[0].Trim();
                            string text5;
                            if (array3.Length == 1)
                            {
                                text5 = "";
                                UnityEngine.Debug.LogWarning("WARNING: Value for StringID " + text4 + " has zero length.");
                            }
                            else if (array3.Length == 2)
                            {
                                text5 = array3[1].Trim();
                            }
                            else
                            {
                                // A value that itself contains '=' is rebuilt. "Key = a=b" splits
                                // into "Key ", " a" and "b"; joining every part after the first
                                // with '=' and trimming gives "a=b".
                                string[] array4 = (from i in array3
                                                   select i).Skip(1).ToArray<string>();
                                text5 = string.Join(text3, array4).Trim();
                            }
                            // Values are stored trimmed, so leading or trailing spaces in a
                            // translation are not kept.
                            if (loadIntoDefaultDictionary)
                            {
                                this.defaultEnglishDictionary.Add(text4, text5);
                            }
                            else if (this.currentLanguageDictionary.ContainsKey(text4))
                            {
                                UnityEngine.Debug.LogError("ERROR: currentLanguageDictionary already contains key " + text4 + ". Is there a duplicate in the INI file?");
                            }
                            else
                            {
                                this.currentLanguageDictionary.Add(text4, text5);
                            }
                        }
                    }
                }
                return;
            }
        }
        else
        {
            UnityEngine.Debug.LogWarning("ERROR: Failed to find language file: " + path);
        }
    }

    /// <summary>
    /// Resolves a string ID in order. It returns a non-empty value from the current table, else the
    /// English table's value, else "???". A null or empty ID, a missing key or an empty English
    /// value each give "???" with a warning, never an empty string.
    /// </summary>
    public static string GetString(string stringIDConst)
    {
        if (stringIDConst == null)
        {
            UnityEngine.Debug.LogWarning("WARNING: stringIDConst is null");
            return "???";
        }
        if (stringIDConst.Length == 0)
        {
            UnityEngine.Debug.LogWarning("WARNING: stringIDConst has length of zero");
            return "???";
        }
        string text;
        // A key present here with an empty value falls through to English, so a line left blank in
        // a translation file shows the English text.
        if (LanguageManager.Global.currentLanguageDictionary.ContainsKey(stringIDConst))
        {
            text = LanguageManager.Global.currentLanguageDictionary[stringIDConst];
            if (text.Length > 0)
            {
                return text;
            }
        }
        if (LanguageManager.Global.defaultEnglishDictionary.ContainsKey(stringIDConst))
        {
            text = LanguageManager.Global.defaultEnglishDictionary[stringIDConst];
            if (text.Length == 0)
            {
                UnityEngine.Debug.LogWarning("WARNING: Value for StringID " + stringIDConst + " has zero length!");
                text = "???";
            }
        }
        else
        {
            text = "???";
            UnityEngine.Debug.LogWarning("WARNING: LanguageManager dictionary does not contain entry for " + stringIDConst);
        }
        return text;
    }

    /// <summary>
    /// Maps a fixed set of English room names to localised ones; for example, "Home" resolves
    /// through the ID Room_Home. The match uses the trimmed name, but an unmatched name is returned
    /// as given, untrimmed and untranslated. An empty name returns "" at once, and a null name
    /// throws at the Length check.
    /// </summary>
    public static string GetLocalisedRoomNameFromEnglishRoomName(string englishRoomName)
    {
        if (englishRoomName.Length == 0)
        {
            return "";
        }
        string text;
        switch (englishRoomName.Trim())
        {
            case "Capture the Flag":
                text = LanguageManager.GetString("Room_CaptureTheFlag");
                break;
            case "Home":
                text = LanguageManager.GetString("Room_Home");
                break;
            case "Hydra Lair":
                text = LanguageManager.GetString("Room_HydraLair");
                break;
            case "Jazza's Hideout":
                text = LanguageManager.GetString("Room_JazzaHideout");
                break;
            case "The Kidnapping":
                text = LanguageManager.GetString("Room_TheKidnapping");
                break;
            case "Save Tallowmere":
                text = LanguageManager.GetString("Room_SaveTallowmere");
                break;
            case "Double Trouble":
                text = LanguageManager.GetString("Room_DoubleTrouble");
                break;
            case "Time Flux":
                text = LanguageManager.GetString("Room_TimeFlux");
                break;
            case "Mysterious Vials":
                text = LanguageManager.GetString("Room_MysteriousVials");
                break;
            case "Attack of the Zaeries":
                text = LanguageManager.GetString("Room_AttackOfTheZaeries");
                break;
            default:
                text = englishRoomName;
                break;
        }
        if (text.Length == 0)
        {
            UnityEngine.Debug.LogWarning("WARNING: Localised room name for englishRoomName has zero length!");
            text = "???";
        }
        return text;
    }

    /// <summary>
    /// Returns a two-element array with the title at index 0 and the description at index 1. Titles
    /// are matched after trimming, so " Room 10 " still matches. An unknown title puts "???" in
    /// both slots and logs a warning.
    /// </summary>
    public static string[] GetLocalisedAchievementStringsFromEnglishTitle(string englishAchievementTitle)
    {
        string[] array = new string[2];
        switch (englishAchievementTitle.Trim())
        {
            case "Room 10":
                array[0] = LanguageManager.GetString("Achievement_Room10_Title");
                array[1] = LanguageManager.GetString("Achievement_Room10_Description");
                break;
            case "Room 20":
                array[0] = LanguageManager.GetString("Achievement_Room20_Title");
                array[1] = LanguageManager.GetString("Achievement_Room20_Description");
                break;
            case "Room 30":
                array[0] = LanguageManager.GetString("Achievement_Room30_Title");
                array[1] = LanguageManager.GetString("Achievement_Room30_Description");
                break;
            case "Room 40":
                array[0] = LanguageManager.GetString("Achievement_Room40_Title");
                array[1] = LanguageManager.GetString("Achievement_Room40_Description");
                break;
            case "Room 50":
                array[0] = LanguageManager.GetString("Achievement_Room50_Title");
                array[1] = LanguageManager.GetString("Achievement_Room50_Description");
                break;
            case "Room 60":
                array[0] = LanguageManager.GetString("Achievement_Room60_Title");
                array[1] = LanguageManager.GetString("Achievement_Room60_Description");
                break;
            case "Death by Grenades":
                array[0] = LanguageManager.GetString("Achievement_DeathByGrenades_Title");
                array[1] = LanguageManager.GetString("Achievement_DeathByGrenades_Description");
                break;
            case "Death by Rocket Launcher":
                array[0] = LanguageManager.GetString("Achievement_DeathByRocketLauncher_Title");
                array[1] = LanguageManager.GetString("Achievement_DeathByRocketLauncher_Description");
                break;
            case "Stealthy Backstab":
                array[0] = LanguageManager.GetString("Achievement_StealthyBackstab_Title");
                array[1] = LanguageManager.GetString("Achievement_StealthyBackstab_Description");
                break;
            case "Hydra Slayer":
                array[0] = LanguageManager.GetString("Achievement_HydraSlayer_Title");
                array[1] = LanguageManager.GetString("Achievement_HydraSlayer_Description");
                break;
            case "Nightmare Begone":
                array[0] = LanguageManager.GetString("Achievement_NightmareBegone_Title");
                array[1] = LanguageManager.GetString("Achievement_NightmareBegone_Description");
                break;
            case "Flag Fetcher":
                array[0] = LanguageManager.GetString("Achievement_FlagFetcher_Title");
                array[1] = LanguageManager.GetString("Achievement_FlagFetcher_Description");
                break;
            case "Flag Runner":
                array[0] = LanguageManager.GetString("Achievement_FlagRunner_Title");
                array[1] = LanguageManager.GetString("Achievement_FlagRunner_Description");
                break;
            case "Rescue Lady Tallowmere":
                array[0] = LanguageManager.GetString("Achievement_RescueLadyTallowmere_Title");
                array[1] = LanguageManager.GetString("Achievement_RescueLadyTallowmere_Description");
                break;
            case "Legendary Weaponry":
                array[0] = LanguageManager.GetString("Achievement_LegendaryWeaponry_Title");
                array[1] = LanguageManager.GetString("Achievement_LegendaryWeaponry_Description");
                break;
            case "Legendary Shieldbearer":
                array[0] = LanguageManager.GetString("Achievement_LegendaryShieldbearer_Title");
                array[1] = LanguageManager.GetString("Achievement_LegendaryShieldbearer_Description");
                break;
            case "Legendary Headgear":
                array[0] = LanguageManager.GetString("Achievement_LegendaryHeadgear_Title");
                array[1] = LanguageManager.GetString("Achievement_LegendaryHeadgear_Description");
                break;
            case "Legendary Outfit":
                array[0] = LanguageManager.GetString("Achievement_LegendaryOutfit_Title");
                array[1] = LanguageManager.GetString("Achievement_LegendaryOutfit_Description");
                break;
            case "Mythical Weaponry":
                array[0] = LanguageManager.GetString("Achievement_MythicalWeaponry_Title");
                array[1] = LanguageManager.GetString("Achievement_MythicalWeaponry_Description");
                break;
            case "Mythical Shieldbearer":
                array[0] = LanguageManager.GetString("Achievement_MythicalShieldbearer_Title");
                array[1] = LanguageManager.GetString("Achievement_MythicalShieldbearer_Description");
                break;
            case "Mythical Headgear":
                array[0] = LanguageManager.GetString("Achievement_MythicalHeadgear_Title");
                array[1] = LanguageManager.GetString("Achievement_MythicalHeadgear_Description");
                break;
            case "Mythical Outfit":
                array[0] = LanguageManager.GetString("Achievement_MythicalOutfit_Title");
                array[1] = LanguageManager.GetString("Achievement_MythicalOutfit_Description");
                break;
            case "Otherworldly Weaponry":
                array[0] = LanguageManager.GetString("Achievement_OtherworldlyWeaponry_Title");
                array[1] = LanguageManager.GetString("Achievement_OtherworldlyWeaponry_Description");
                break;
            case "Otherworldly Shieldbearer":
                array[0] = LanguageManager.GetString("Achievement_OtherworldlyShieldbearer_Title");
                array[1] = LanguageManager.GetString("Achievement_OtherworldlyShieldbearer_Description");
                break;
            case "Otherworldly Headgear":
                array[0] = LanguageManager.GetString("Achievement_OtherworldlyHeadgear_Title");
                array[1] = LanguageManager.GetString("Achievement_OtherworldlyHeadgear_Description");
                break;
            case "Otherworldly Outfit":
                array[0] = LanguageManager.GetString("Achievement_OtherworldlyOutfit_Title");
                array[1] = LanguageManager.GetString("Achievement_OtherworldlyOutfit_Description");
                break;
            case "Heal Please":
                array[0] = LanguageManager.GetString("Achievement_HealPlease_Title");
                array[1] = LanguageManager.GetString("Achievement_HealPlease_Description");
                break;
            case "Mmm, Tasty":
                array[0] = LanguageManager.GetString("Achievement_MmmTasty_Title");
                array[1] = LanguageManager.GetString("Achievement_MmmTasty_Description");
                break;
            default:
                array[0] = "???";
                array[1] = "???";
                UnityEngine.Debug.LogWarning("ERROR: No achievement title is cased for " + englishAchievementTitle);
                break;
        }
        return array;
    }

    /// <summary>
    /// Maps an English NPC name to its localised name by exact match, with no trimming. When
    /// getRussianAccusativeVersion is true, the ID gets "_RussianAccusative" appended, such as
    /// "Character_Esmerelda_RussianAccusative", and GetString gives "???" if neither table holds
    /// that ID. Unknown or null names give "???" and a warning.
    /// </summary>
    public static string GetLocalisedNpcNameFromEnglishName(string englishNpcName, bool getRussianAccusativeVersion)
    {
        string result;
        string text = getRussianAccusativeVersion ? "_RussianAccusative" : "";
        switch (englishNpcName)
        {
            case "Lady Tallowmere":
                result = LanguageManager.GetString("Character_LadyTallowmere" + text);
                break;
            case "The Punisher":
                result = LanguageManager.GetString("Character_ThePunisher" + text);
                break;
            case "Samuel, Keeper of Challenges":
                result = LanguageManager.GetString("Character_SamuelKeeperOfChallenges" + text);
                break;
            case "Wandering Merchant":
                result = LanguageManager.GetString("Character_WanderingMerchant" + text);
                break;
            case "Old Man Mazaar":
                result = LanguageManager.GetString("Character_OldManMazaar" + text);
                break;
            case "Esmerelda":
                result = LanguageManager.GetString("Character_Esmerelda" + text);
                break;
            case "Mr Bigguns":
                result = LanguageManager.GetString("Character_MrBigguns" + text);
                break;
            case "Tireless Guard":
                result = LanguageManager.GetString("Character_TirelessGuard" + text);
                break;
            case "Apparition of Tallowmere":
                result = LanguageManager.GetString("Character_ApparitionOfTallowmere" + text);
                break;
            case "Versionia":
                result = LanguageManager.GetString("Character_Versionia" + text);
                break;
            default:
                result = "???";
                UnityEngine.Debug.LogWarning("WARNING: No case for englishNpcName named " + englishNpcName);
                break;
        }
        return result;
    }

    /// <summary>
    /// Unlike the other name helpers, an unmatched tag comes back unchanged rather than as "???",
    /// and a null tag returns null. MrBiggunsWeapon resolves to the character's own name string.
    /// </summary>
    public static string GetLocalisedSimpleLootNameFromLootTag(string tag)
    {
        string result = tag;
        switch (tag)
        {
            case "MrBiggunsWeapon":
                result = LanguageManager.GetString("Character_MrBigguns");
                break;
            case "Axe":
                result = LanguageManager.GetString("Weapon_Axe_10");
                break;
            case "SpikedClub":
                result = LanguageManager.GetString("Weapon_SpikedClub_10");
                break;
            case "RocketLauncher":
                result = LanguageManager.GetString("Weapon_RocketLauncher_10");
                break;
            case "Katana":
                result = LanguageManager.GetString("Weapon_Katana_10");
                break;
            case "BaseballGrenade":
                result = LanguageManager.GetString("Weapon_Grenades_10");
                break;
            case "HealthPotion":
                result = LanguageManager.GetString("Potion_HealthPotion");
                break;
            case "AntiStunPotion":
                result = LanguageManager.GetString("Potion_AntiStunPotion");
                break;
            case "EmeraldDagger":
                result = LanguageManager.GetString("Weapon_EmeraldDagger_10");
                break;
            case "IceWand":
                result = LanguageManager.GetString("Weapon_IceWand_10");
                break;
            case "Flamethrower":
                result = LanguageManager.GetString("Weapon_Flamethrower_10");
                break;
        }
        return result;
    }

    /// <summary>
    /// Gives "。" when currentLanguage is Japanese and "." otherwise, so it follows whichever
    /// language file was loaded last.
    /// </summary>
    public static string LocalisedPeriod
    {
        get
        {
            if (LanguageManager.Global.currentLanguage == Language.Japanese)
            {
                return "。";
            }
            return ".";
        }
    }

    /// <summary>
    /// Updated by every load in LoadLanguageIntoDictionary whose file exists. After Awake it holds
    /// the saved language, or English if only the English file was found.
    /// </summary>
    [Header("Language Manager")]
    public Language currentLanguage;
}
