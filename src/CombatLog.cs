/*
 * Keeps a rolling list of combat events, each stamped with play time, and draws them as the
 * full-screen combat log. The log has three parts: a text block of descriptions, a matching block
 * of HH:MM:SS stamps, and one icon per row. Entries come in through AddEntry or
 * AddEntryWithTextures, which cap the list and redraw while the log object is active.
 * ShowCombatLog and HideCombatLog swap the log with the corner UI. The static helpers map entity
 * types to textures and hex colours and wrap strings in rich-text colour tags. UpdateGUIText needs
 * iconGroups to hold one group per possible row already.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CombatLog : MonoBehaviour
{
	public int smallKeysObtained;

	public int coinsObtained;

	public List<CombatLogEvent> events = new List<CombatLogEvent>();

	public List<CombatLogIconGroup> iconGroups = new List<CombatLogIconGroup>();

	/// <summary>
	/// While true, AddEntry drops new entries and returns null; EditLastEntry still rewrites the
	/// newest one.
	/// </summary>
	public bool isLocked;

	public GameObject lastWeaponUsed;

	public GameObject lastGameObjectHit;

	public int weaponDamageDealt;

	public GameObject iconGroupPrefab;

	public GameObject iconGroupContainer;

	public Texture acidCloudTrapTexture;

	public Texture acidCloudTexture;

	public Texture archerArrowTexture;

	public Texture archerTexture;

	public Texture archerTextureLeft;

	public Texture axeTexture;

	public Texture coinTexture;

	public Texture bloatTexture;

	public Texture conductorTexture;

	public Texture conductorTextureLeft;

	public Texture creatureFlameTexture;

	public Texture doorTexture;

	public Texture emeraldDaggerTexture;

	public Texture feelerTexture;

	public Texture fireMageTexture;

	public Texture fireMageTextureLeft;

	public Texture fireMageFlameBallTexture;

	public Texture flailKnightTexture;

	public Texture flamethrowerTexture;

	public Texture grenadeTexture;

	public Texture healthGlobeTexture;

	public Texture healthPotionTexture;

	public Texture heartTexture;

	public Texture heroTexture;

	public Texture heroTextureLeft;

	public Texture hydraTexture;

	public Texture iceWandTexture;

	public Texture jazzaTexture;

	public Texture katanaTexture;

	public Texture leaperTexture;

	public Texture leaperTextureLeft;

	public Texture lightningTexture;

	public Texture monsterExclaimTexture;

	public Texture mrBiggunsTexture;

	public Texture ogreTexture;

	public Texture pinwheelTexture;

	public Texture plusTexture;

	public Texture questGiverTexture;

	public Texture questGiverTextureLeft;

	public Texture rightArrowTexture;

	/// <summary>
	/// Value of textureType that selects the left-facing variant in GetTextureFromEntityType; any
	/// other value selects the default texture.
	/// </summary>
	public static int TextureType_Left = 1;

	public Texture rocketLauncherTexture;

	public Texture shieldTexture;

	public Texture skullTexture;

	public Texture smallKeyTexture;

	public Texture soulTexture;

	public Texture spikedClubTexture;

	public Texture spikesTexture;

	public Texture stealthTexture;

	public Texture treasureChestTexture;

	public Texture vsyncTerminalTexture;

	public Texture wallTexture;

	public Texture waypointTexture;

	public Texture zaerieTexture;

	/// <summary>
	/// Description column, rebuilt from scratch on each UpdateGUIText call.
	/// </summary>
	public GUIText thisGuiText;

	public Hero hero;

	public GUITexture background;

	/// <summary>
	/// Timestamp column; UpdateGUIText writes exactly one line per event here, blank for empty
	/// descriptions, so its rows stay level with thisGuiText.
	/// </summary>
	public GUIText times;

	/// <summary>
	/// Puts t inside a fixed red rich-text colour tag, e.g. "hit" becomes
	/// &lt;color=#d80000&gt;hit&lt;/color&gt;.
	/// </summary>
	public static string WrapTextWithDamageReceivedColor(string t)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("<color=#d80000>");
		stringBuilder.Append(t);
		stringBuilder.Append("</color>");
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Picks the left-facing texture when textureType equals TextureType_Left; types with a single
	/// texture return it either way, and any type not listed returns null.
	/// </summary>
	public Texture GetTextureFromEntityType(EntityType entityType, int textureType)
	{
		Texture result = null;
		switch (entityType)
		{
		case EntityType.Hydra:
			result = hydraTexture;
			break;
		case EntityType.MrBigguns:
			result = mrBiggunsTexture;
			break;
		case EntityType.Archer:
			result = ((textureType != TextureType_Left) ? archerTexture : archerTextureLeft);
			break;
		case EntityType.Bloat:
			result = bloatTexture;
			break;
		case EntityType.Conductor:
			result = ((textureType != TextureType_Left) ? conductorTexture : conductorTextureLeft);
			break;
		case EntityType.Feeler:
			result = ((textureType != TextureType_Left) ? feelerTexture : feelerTexture);
			break;
		case EntityType.FlailKnight:
			result = ((textureType != TextureType_Left) ? flailKnightTexture : flailKnightTexture);
			break;
		case EntityType.FireMage:
			result = ((textureType != TextureType_Left) ? fireMageTexture : fireMageTextureLeft);
			break;
		case EntityType.Leaper:
			result = ((textureType != TextureType_Left) ? leaperTexture : leaperTextureLeft);
			break;
		case EntityType.Ogre:
			result = ((textureType != TextureType_Left) ? ogreTexture : ogreTexture);
			break;
		case EntityType.Zaerie:
			result = ((textureType != TextureType_Left) ? zaerieTexture : zaerieTexture);
			break;
		}
		return result;
	}

	public static string GetHexColorFromEntityType(EntityType entityType)
	{
		// Types without their own colour fall through to white.
		string result = "";
		switch (entityType)
		{
		case EntityType.HealthGlobe:
			result = HealthGlobe.fontColor;
			break;
		case EntityType.HealthPotion:
			result = HealthPotion.fontColor;
			break;
		case EntityType.AntiStunPotion:
			result = AntiStunPotion.fontColor;
			break;
		case EntityType.Hydra:
			result = Hydra.fontColor;
			break;
		case EntityType.MrBigguns:
			result = RhinoCatBoss.fontColor;
			break;
		case EntityType.Archer:
			result = Archer.fontColor;
			break;
		case EntityType.Bloat:
			result = Bloat.fontColor;
			break;
		case EntityType.Conductor:
			result = Conductor.fontColor;
			break;
		case EntityType.Feeler:
			result = Feeler.fontColor;
			break;
		case EntityType.FireMage:
			result = FireMage.fontColor;
			break;
		case EntityType.FlailKnight:
			result = FlailKnight.fontColor;
			break;
		case EntityType.Leaper:
			result = Leaper.fontColor;
			break;
		case EntityType.Ogre:
			result = Ogre.fontColor;
			break;
		case EntityType.Zaerie:
			result = Zaerie.fontColor;
			break;
		case EntityType.Axe:
			result = Axe.fontColor;
			break;
		case EntityType.EmeraldDagger:
			result = EmeraldDagger.fontColor;
			break;
		case EntityType.Flamethrower:
			result = Flamethrower.fontColor;
			break;
		case EntityType.Grenades:
			result = BaseballGrenade.fontColor;
			break;
		case EntityType.IceWand:
			result = IceWand.fontColor;
			break;
		case EntityType.Katana:
			result = Katana.fontColor;
			break;
		case EntityType.RocketLauncher:
			result = RocketLauncher.fontColor;
			break;
		case EntityType.SpikedClub:
			result = SpikedClub.fontColor;
			break;
		case EntityType.LadyTallowmere:
			result = QuestGiver.fontColor;
			break;
		case EntityType.Versionia:
			result = Versionia.fontColor;
			break;
		case EntityType.SpikeTrap:
			result = Spikes.fontColor;
			break;
		default:
			result = "#ffffff";
			break;
		}
		return result;
	}

	/// <summary>
	/// Tags s with the entity's colour; when the lookup yields an empty string, s comes back
	/// unchanged.
	/// </summary>
	public static string FormatStringWithColorTag(string s, EntityType entityType)
	{
		string hexColorFromEntityType = GetHexColorFromEntityType(entityType);
		if (hexColorFromEntityType.Length > 0)
		{
			return "<color=" + hexColorFromEntityType + ">" + s + "</color>";
		}
		return s;
	}

	/// <summary>
	/// Precondition: events is not empty; with no events the index is -1 and the List indexer
	/// throws.
	/// </summary>
	public string GetLastEntry()
	{
		return events[events.Count - 1].description;
	}

	/// <summary>
	/// Same precondition as GetLastEntry.
	/// </summary>
	public CombatLogEvent GetLastEvent()
	{
		return events[events.Count - 1];
	}

	/// <summary>
	/// Removes only one entry per call. That is enough because AddEntry calls it after each single
	/// add, so the list settles at 50 events, the same count as the icon groups the controller
	/// builds.
	/// </summary>
	public void TruncateEntries()
	{
		if (events.Count > 50)
		{
			events.RemoveAt(0);
		}
	}

	public CombatLogEvent AddEntry(string description)
	{
		if (!isLocked)
		{
			CombatLogEvent combatLogEvent = new CombatLogEvent();
			combatLogEvent.description = description;
			// Adds the elapsed time carried from earlier saved sessions, so stamps continue across
			// saves; e.g. 30 s into the level with 3600 s saved gives 3630.
			combatLogEvent.time = Time.timeSinceLevelLoad;
			if (hero != null)
			{
				combatLogEvent.time += hero.timeElapsedFromPreviousSavedGame;
			}
			events.Add(combatLogEvent);
			TruncateEntries();
			// Redraws only while the log is shown; ShowCombatLog redraws anyway before it displays
			// the log.
			if (base.gameObject != null && base.gameObject.activeSelf)
			{
				UpdateGUIText();
			}
			return combatLogEvent;
		}
		// Null means the log is locked, so callers must check before they use the event.
		return null;
	}

	/// <summary>
	/// Adds an entry and attaches texture1 as the row icon that UpdateGUIText draws.
	/// </summary>
	public CombatLogEvent AddEntryWithTextures(string description, Texture texture1 = null, Texture texture2 = null, Texture texture3 = null)
	{
		CombatLogEvent combatLogEvent = AddEntry(description);
		if (combatLogEvent != null)
		{
			combatLogEvent.texture1 = texture1;
			combatLogEvent.texture2 = null;
			combatLogEvent.texture3 = null;
		}
		if (base.gameObject != null && base.gameObject.activeSelf)
		{
			UpdateGUIText();
		}
		return combatLogEvent;
	}

	/// <summary>
	/// Rewrites the newest row's text and restamps it in place instead of adding a row. It throws
	/// on an empty log, as GetLastEvent does.
	/// </summary>
	public void EditLastEntry(string newDescription)
	{
		CombatLogEvent lastEvent = GetLastEvent();
		lastEvent.description = newDescription;
		lastEvent.time = Time.timeSinceLevelLoad;
		if (hero != null)
		{
			lastEvent.time += hero.timeElapsedFromPreviousSavedGame;
		}
		if (base.gameObject.activeSelf)
		{
			UpdateGUIText();
		}
	}

	/// <summary>
	/// Stretches the background to the current screen size on every show, so a resolution change is
	/// covered. It redraws before activating, so no stale text appears.
	/// </summary>
	public void ShowCombatLog()
	{
		hero.ui.cornerGUIs.SetActive(false);
		Rect pixelInset = background.pixelInset;
		pixelInset.height = Screen.height;
		pixelInset.width = Screen.width;
		background.pixelInset = pixelInset;
		UpdateGUIText();
		base.gameObject.SetActive(true);
	}

	public void HideCombatLog()
	{
		hero.ui.cornerGUIs.SetActive(true);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rebuilds both columns from scratch. It walks events from oldest to newest while num counts
	/// down, so event i uses iconGroups[Count-1-i]. With 3 events, the newest uses group 0, which
	/// the controller places at y = 17.
	/// </summary>
	public void UpdateGUIText()
	{
		thisGuiText.text = "";
		times.text = "";
		int num = events.Count - 1;
		for (int i = 0; i < events.Count; i++)
		{
			CombatLogEvent combatLogEvent = events[i];
			thisGuiText.text = thisGuiText.text + "\n" + combatLogEvent.description;
			// Empty descriptions get a blank time line, so both columns keep the same row count.
			if (combatLogEvent.description.Length > 0)
			{
				HoursMinsSecs hoursMinsSecs = HoursMinsSecs.CreateFromFloat(combatLogEvent.time);
				// Each component is zero-padded to two digits: 5 becomes 05, while 12 and 100 stay
				// as they are.
				string text = hoursMinsSecs.hours.ToString();
				if (text.Length == 1)
				{
					text = "0" + text;
				}
				string text2 = hoursMinsSecs.mins.ToString();
				if (text2.Length == 1)
				{
					text2 = "0" + text2;
				}
				string text3 = hoursMinsSecs.secs.ToString();
				if (text3.Length == 1)
				{
					text3 = "0" + text3;
				}
				times.text = times.text + "\n" + text + ":" + text2 + ":" + text3;
			}
			else
			{
				times.text += "\n";
			}
			// Requires at least events.Count icon groups; the 50-group setup and the 50-event cap
			// keep that true.
			CombatLogIconGroup combatLogIconGroup = iconGroups[num];
			// Rows without texture1 hide their icon, so a group reused by a different event does
			// not keep an old image.
			if (combatLogEvent.texture1 != null)
			{
				combatLogIconGroup.icon1.texture = combatLogEvent.texture1;
				if (!combatLogIconGroup.icon1.gameObject.activeSelf)
				{
					combatLogIconGroup.icon1.gameObject.SetActive(true);
				}
			}
			else if (combatLogIconGroup.icon1.gameObject.activeSelf)
			{
				combatLogIconGroup.icon1.gameObject.SetActive(false);
			}
			num--;
		}
	}
}
