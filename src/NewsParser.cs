/*
 * Fills the news category of the MassiveGui left panel from two sources. Init, given a hero, adds
 * a fixed list of localized tip entries, each tagged with its update ID. Update watches www, and
 * once the download finishes it parses line-based records into entries. Each path refreshes the
 * unread count and then disables the component. Update reads hero.ui, so hero must be set before a
 * download completes.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class NewsParser : MonoBehaviour
{
    public Hero hero;

    public WWW www;
    public string newsContents;
    public bool newsHasBeenStarted = false;

    public string desktopUrl;
    public string iosUrl;

    public void Init(Hero newHero)
    {
        hero = newHero;

        // Only sets a flag; none of the shown methods read newsHasBeenStarted.
        newsHasBeenStarted = true;

        CreateNewsItemFromPartialStringID("Dungeon", "DungeonTip.226");
        CreateNewsItemFromPartialStringID("Waypoint", "WaypointTip.226");
        CreateNewsItemFromPartialStringID("ItemRarities", "ItemRaritiesTip.226");
        CreateNewsItemFromPartialStringID("WeaponWheel", "WeaponWheelTip.310");
        CreateNewsItemFromPartialStringID("AutoEquip", "AutoEquipTip.311");

        //Now for all the items and monsters.
        //Weapons
        CreateNewsItemFromPartialStringID("Axe", "AxeTip.226");
        CreateNewsItemFromPartialStringID("EmeraldDagger", "EmeraldDaggerTip.226");
        CreateNewsItemFromPartialStringID("Flamethrower", "FlamethrowerTip.226");
        CreateNewsItemFromPartialStringID("Grenades", "GrenadeTip.226");
        CreateNewsItemFromPartialStringID("IceWand", "IceWandTip.226");
        CreateNewsItemFromPartialStringID("Katana", "KatanaTip.226");
        CreateNewsItemFromPartialStringID("RocketLauncher", "RocketLauncherTip.226");
        CreateNewsItemFromPartialStringID("SpikedClub", "SpikedClubTip.312");
        
        //Active Items
        CreateNewsItemFromPartialStringID("Healing", "HealingTip.226");

        //Monsters
        CreateNewsItemFromPartialStringID("Archer", "ArcherTip.226");
        CreateNewsItemFromPartialStringID("Bloat", "BloatTip.330");
        CreateNewsItemFromPartialStringID("Conductor", "ConductorTip.226");
        CreateNewsItemFromPartialStringID("Feeler", "FeelerTip.323");
        CreateNewsItemFromPartialStringID("FireMage", "FireMageTip.226");
        CreateNewsItemFromPartialStringID("FlailKnight", "FlailKnightTip.226");
        CreateNewsItemFromPartialStringID("Leaper", "LeaperTip.226");
        CreateNewsItemFromPartialStringID("Ogre", "OgreTip.226");
        CreateNewsItemFromPartialStringID("Zaerie", "ZaerieTip.226");
        CreateNewsItemFromPartialStringID("Souls", "SoulTip.226");

        //Passive Items
        CreateNewsItemFromPartialStringID("Shield", "ShieldTip.1");
        CreateNewsItemFromPartialStringID("OgreStuns", "OgreTip.1");
        CreateNewsItemFromPartialStringID("Elites", "EliteTip.226");
        CreateNewsItemFromPartialStringID("Kittens", "SacrificialKittensTip.226");
        CreateNewsItemFromPartialStringID("Punishments", "PunsisherTip.226");
        CreateNewsItemFromPartialStringID("CTF", "CTFTip.226");

        //Modes.
        CreateNewsItemFromPartialStringID("TimeFlux", "TimeFluxTip.226");
        CreateNewsItemFromPartialStringID("DoubleTrouble", "DoubleTroubleTip.226");
        CreateNewsItemFromPartialStringID("Jazza", "JazzaTip.226");
        CreateNewsItemFromPartialStringID("HydraLair", "HydraTip.226");
        CreateNewsItemFromPartialStringID("AttackOfTheZaeries", "AttackOfTheZaeriesTip.226");
        
        CreateNewsItemFromPartialStringID("Decals", "DecalsAndBodyPartsTip.303");

        newHero.ui.massiveGui.UpdateUnreadNewsCount();
        this.enabled = false;
    }

    /// <summary>
    /// Builds string keys from the partial ID; for example "Axe" looks up "Tip_Axe_Title" and
    /// "Tip_Axe_Description". Each "%NEWLINE%" token in the description becomes a real line break.
    /// The title is repeated as a size-24 coloured header above the body. Tips always get the white
    /// list colour, unlike downloaded items, whose colour depends on PlayerPrefs.
    /// </summary>
    void CreateNewsItemFromPartialStringID(string partialStringID, string newsID)
    {
        var titleString = "Tip_" + partialStringID + "_Title";
        string newsTitle = LanguageManager.GetString(titleString);

        var descriptionString = new StringBuilder("Tip_");
        descriptionString.Append(partialStringID);
        descriptionString.Append("_Description");
        string newsDescription = LanguageManager.GetString(descriptionString.ToString());

        var newSB = new StringBuilder(newsDescription);
        newSB.Replace("%NEWLINE%", "\n");
        newsDescription = newSB.ToString();

        string color = "#ffffff";

        var massiveGui = hero.ui.massiveGui;
        var leftPanelItem = massiveGui.leftPanel.CreateItem(newsTitle, color,
            "<size=24><color=#ffd200>" + newsTitle + "</color></size>\n\n" + newsDescription,
            null, massiveGui.newsCat, null);
        leftPanelItem.newsUpdateId = newsID;
    }

    public void Update()
    {
        // True only when www reports a non-empty error string.
        bool localNewsFileLoaded = false;
        if (www != null)
        {
            localNewsFileLoaded = (www.error != null && www.error.Length > 0);
        }

        if (www != null)
        {
            // On any platform except WiiU, a non-null error logs and disables the component before
            // the local fallback is reached. As a result, the LocalNews fallback for an error can
            // only happen on WiiU.
            if (!ThisPlatform.IsWiiU)
            {
                if (www.error != null)
                {
                    Debug.Log("Error retrieving news: " + www.error);
                    this.enabled = false;
                    return;
                }
            }

            bool wwwIsDone = (www.isDone && www.text != null);
            if (wwwIsDone || localNewsFileLoaded)
            {
                MassiveGui massiveGui = hero.ui.massiveGui;
                // WiiU always reads the bundled "LocalNews" text asset, even when the download
                // succeeded. Other platforms reach this fallback only through a download error.
                if (ThisPlatform.IsWiiU || localNewsFileLoaded)
                {
                    TextAsset asset = (TextAsset)Resources.Load("LocalNews");
                    newsContents = asset.text;
                }
                else
                {
                    newsContents = www.text;
                }
                // If the text is empty, nothing is parsed and the component stays enabled, so the
                // same check runs again on every frame.
                if (newsContents.Length > 0)
                {
                    // Splitting on '\n' alone leaves a trailing '\r' on each line of CRLF text.
                    var newsArray = newsContents.Split('\n');

                    foreach (var n in newsArray)
                    {
                        // Skips lines of zero or one character, such as an empty line or a lone
                        // '\r' left after splitting.
                        if (n.Length > 1)
                        {
                            var items = n.Split('¸');
                            // A record must have exactly four fields: ID, date, title and body. A
                            // line with more or fewer fields is dropped without a message.
                            if (items.Length == 4)
                            {
                                string newsId = items[0];
                                string newsDate = items[1];
                                string title = items[2];
                                string newsString = items[3];
                                // A marker character inside the body stands for a line break and
                                // is replaced with '\n' here.
                                newsString = newsString.Replace("ņ", "\n");
                                newsString = "<color=#e9e9e9>" + newsString + "</color>";
                                string color;
                                // An item gets white when a "NewsUpdate_<id>" PlayerPrefs key
                                // exists for its ID, and yellow otherwise.
                                if (PlayerPrefs.HasKey("NewsUpdate_" + newsId))
                                {
                                    color = "#ffffff";
                                }
                                else
                                {
                                    color = "#ffea00";
                                }


                                var leftPanelItem = massiveGui.leftPanel.CreateItem(title, color,
                                    "<size=24>" + title + "</size>\n" +
                                    "<size=14>" + "\n" + newsDate + "</size>\n" +
                                    "\n" + newsString,
                                    null, massiveGui.newsCat, null);
                                leftPanelItem.newsUpdateId = newsId;
                            }
                        }
                    }
                    massiveGui.UpdateUnreadNewsCount();
                    this.enabled = false;
                }
            }
        }
    }
}
