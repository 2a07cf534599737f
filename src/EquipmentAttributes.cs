/*
 * Gives an equipment item its rarity, random attributes and display text. AssignRandomAttributes
 * rolls or forces a rarity and filters the hero's attribute types for this item. It then draws
 * that many distinct attributes with random amounts, adds a base damage bonus for weapons, picks a
 * name key and calls SetText. SetText turns rarity and attributes into a rich-text
 * detailedDescription and a stats-only condensedDescription, using the static rarity colour and
 * name helpers.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class EquipmentAttributes : MonoBehaviour {
	
	//our colors for each rarity amount
	public static string rarityColor1 = "#ffffff";
	public static string rarityColor2 = "#02d8ff";
	public static string rarityColor3 = "#00ff06";
	public static string rarityColor4 = "#f6ff00";
	public static string rarityColor5 = "#ff4e00";
	public static string rarityColor6 = "#b400ff";
	public static string rarityColor7 = "#ff007e";
	
	/// <summary>
	/// Colour equivalents of the hex strings above, with each channel written as a byte over 255.
	/// </summary>
	public static Color rarityColorColor1 = Color.white;
	public static Color rarityColorColor2 = new Color(2/255f, 216/255f, 255/255f, 1);
	public static Color rarityColorColor3 = new Color(0, 255/255f, 6/255f, 1);
	public static Color rarityColorColor4 = new Color(246/255f, 255/255f, 0/255f, 1);
	public static Color rarityColorColor5 = new Color(255/255f, 78/255f, 0/255f, 1);
	public static Color rarityColorColor6 = new Color(180/255f, 0/255f, 255/255f, 1);
	public static Color rarityColorColor7 = new Color(255/255f, 0/255f, 126/255f, 1);
	
	/// <summary>
	/// Fallback name shown by GetFinalName when stringIDForName is null or empty.
	/// </summary>
	public string equipmentName_Pre340;
	/// <summary>
	/// Localisation key for the item name, drawn from RarityNames during AssignRandomAttributes.
	/// </summary>
	public string stringIDForName;
	public List<EquipmentAttribute> attributes = new List<EquipmentAttribute>();
	/// <summary>
	/// Rarity drives the star count, colour and rarity name; the colour and name helpers give 1 to
	/// 6 their own entries and send every other value to the seventh colour and the Otherworldly
	/// name.
	/// </summary>
	public int rarity;
	public string detailedDescription;
	/// <summary>
	/// When set, a randomly rolled rarity is capped at the rooms created plus the rooms cleared in
	/// the previous game.
	/// </summary>
	public bool restrictRarityByRoomsCreated;
	public string condensedDescription;
	
	//this is not saved in our save file. instead it is retrieved as needed
	public Texture panelIconTexture;
	public bool isNew;
	
	/// <summary>
	/// Returns the number used to compare items: the rarity, the sum of all amounts, or the amount
	/// of the first attribute of the chosen type (0 when the item lacks it); BaseDamage 3 and
	/// MaxHealth 2 give 5 for total points.
	/// </summary>
	public int GetValueOfChosenItemComparisonEquipmentAttributeType(){
		int value = 0;
		// GetInt returns 0 when the key is missing, so this reads enum value 0 until the static
		// getter below has stored a default.
		EquipmentAttributeType chosenAttributeType = (EquipmentAttributeType)PlayerPrefs.GetInt("ChosenItemComparisonAttributeType");
		
		if (chosenAttributeType == EquipmentAttributeType.INTERNAL_ItemRarity){
			value = rarity;
		} 
		else if (chosenAttributeType == EquipmentAttributeType.INTERNAL_TotalAttributePoints){
			foreach(EquipmentAttribute ea in attributes){
				value += ea.amount;
			}
		}
		else {
			foreach(EquipmentAttribute ea in attributes){
				if (ea.attributeType == chosenAttributeType){
					value = ea.amount;
					break;
				}
			}
		}
		
		return value;
	}
	
	public static EquipmentAttributeType GetChosenItemComparisonEquipmentAttributeTypeFromPlayerPrefs(){
		EquipmentAttributeType chosenAttribute = (EquipmentAttributeType)0;
		
		// The first read with no stored key writes INTERNAL_ItemRarity and saves it, so later
		// reads, including the GetInt above, see the same default.
		if (PlayerPrefs.HasKey("ChosenItemComparisonAttributeType")){
			chosenAttribute = (EquipmentAttributeType)PlayerPrefs.GetInt("ChosenItemComparisonAttributeType");
		} else {
			PlayerPrefs.SetInt("ChosenItemComparisonAttributeType", (int)EquipmentAttributeType.INTERNAL_ItemRarity);
			PlayerPrefsManager.SavePlayerPrefs();
			
			chosenAttribute = EquipmentAttributeType.INTERNAL_ItemRarity;
		}
		
		return chosenAttribute;
	}

	/// <summary>
	/// forceRarity above 0 fixes the rarity; -1 gives rarity 1 with no drawn attributes; 0 or any
	/// other negative rolls a rarity from the hero's passives. n is the number of attributes to
	/// draw and equals rarity, except in the -1 case, where it is 0.
	/// </summary>
	public void AssignRandomAttributes(int forceRarity, Hero hero){
		
		//assign the rarity
		int n = 0;
		if (forceRarity > 0){
			n = forceRarity;
		} else if (forceRarity == -1){
			n = 0;
		} else {
			n = hero.passives.GetRandomRarityNumber();
			
			//if there is a restriction on the rarity, we need to enforce it
			if (restrictRarityByRoomsCreated){
				int totalRoomsCleared = hero.levelCreator.roomsCreated.Count + hero.levelCreator.roomsClearedInPreviousGame;
				// The cap only lowers a roll and never goes under 1; a roll of 4 with 2 rooms in
				// total becomes 2, and with 0 rooms it becomes 1.
				if (n > totalRoomsCleared){
					n = totalRoomsCleared;
					if (n < 1){
						n = 1;
					}
				}
			}
		}
		
		if (forceRarity == -1){
			rarity = 1;
		} else {
			rarity = n;
		}
		
		//we need to assign attributes to this equipment item
		
		//we pick a random equipment attribute type
		int addedAttributeTypeCount = 0;
		Weapon2 weap = this.GetComponent<Weapon2>();
		List<EquipmentAttributeType> validAttributeTypes = new List<EquipmentAttributeType>();
		foreach(EquipmentAttributeType eat in hero.em.equipmentAttributeTypes){
			
			bool isValid = true;
			
			//if this item is a weapon, it can't have weapon-specific damage attributes
			if (weap != null){
				if (eat == EquipmentAttributeType.AxeDamage ||
					eat == EquipmentAttributeType.EmeraldDaggerDamage ||
					eat == EquipmentAttributeType.FlamethrowerDamage ||
					eat == EquipmentAttributeType.GrenadeDamage ||
					eat == EquipmentAttributeType.IceWandDamage ||
					eat == EquipmentAttributeType.KatanaDamage ||
					eat == EquipmentAttributeType.RocketLauncherDamage ||
					eat == EquipmentAttributeType.SpikedClubDamage ||
					eat == EquipmentAttributeType.BowDamage ||
					eat == EquipmentAttributeType.ExplosionDamage ||
					eat == EquipmentAttributeType.MeleeDamage
				){
					isValid = false;
				}
			}
			
			//if we are in room 1, we can't have max health
			if (isValid){
				if (eat == EquipmentAttributeType.MaxHealth && hero.levelCreator.roomsCreated.Count <= 1){
					isValid = false;
				}
			}
			
			//in the one hundred health challenge, we can't have health attributes
			if (isValid){
				if (ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge){
					switch(eat){
					case EquipmentAttributeType.MaxHealth:
					case EquipmentAttributeType.HealthRegen:
					case EquipmentAttributeType.HealthOnKill:
					case EquipmentAttributeType.ExtraHealthDropChance:
						isValid = false;
						break;
					}
				}
			}
			
			if (isValid){
				validAttributeTypes.Add(eat);
			}
		}
		
		bool baseDamageAdded = false;
		// The weapon base damage bonus grows with enemy level-ups and rarity: 2 level-ups at
		// rarity 3 give 2 + 3 - 1 = 4, while 0 level-ups at rarity 1 give 0 and add nothing.
		int roomsBaseDamageBonus = hero.levelCreator.numberOfTimesEnemiesHaveLevelledUp + rarity - 1;
		EquipmentAttribute ea = null;
		
		// Each pass draws one type and removes it from the pool, so an item never holds two of the
		// same drawn type, and the loop stops early if the pool empties before n reaches 0.
		while(n > 0 && validAttributeTypes.Count > 0){
			EquipmentAttributeType eat = (EquipmentAttributeType)0;
			
			
			//if this item is a basic weapon, then we want to force the attribute type to be base damage
			if (weap != null && rarity == 1){
				eat = EquipmentAttributeType.BaseDamage;
			} else {
				eat = validAttributeTypes[Random.Range(0, validAttributeTypes.Count)];
			}
			
			
			validAttributeTypes.Remove(eat);
			ea = new EquipmentAttribute();
			ea.attributeType = eat;
			ea.amount = rarity;
			
			//now we randomise the actual amount, but increment by the rarity based on a 50% chance
			bool bContinue = true;
			int cnt = 0;
			if (rarity > 1){
				while(bContinue && cnt < rarity){
					if (Random.Range(0.0f,1.0f) <= 0.5f){
						ea.amount++;
						cnt++;
					} else {
						bContinue = false;
					}
				}
			}
			
			// The level bonus goes onto the first BaseDamage drawn only.
			if (weap != null && ea.attributeType == EquipmentAttributeType.BaseDamage && !baseDamageAdded && roomsBaseDamageBonus > 0){
				ea.amount += roomsBaseDamageBonus;
				baseDamageAdded = true;
			}

			attributes.Add(ea);
			
			n--;
			addedAttributeTypeCount++;
		}
		
		// A weapon that drew no BaseDamage still gets a separate BaseDamage entry holding just the
		// bonus.
		if (weap != null && !baseDamageAdded && roomsBaseDamageBonus > 0){
			ea = new EquipmentAttribute();
			ea.attributeType = EquipmentAttributeType.BaseDamage;
			ea.amount = roomsBaseDamageBonus;
			attributes.Add(ea);
		}

		// Assign a random string ID
		RarityNames rn = this.GetComponent<RarityNames>();
		// An item with a RarityNames component gets a random name key from it. An item that is
		// neither Axe nor Shield and has none logs an error, and a Shield without one keeps its
		// current key.
		if (this.GetComponent<Axe>() != null){
			stringIDForName = rn.GetRandomStringIDForName();
		} else if (this.GetComponent<Shield>() != null) {
			if (rn != null){
				stringIDForName = rn.GetRandomStringIDForName();
			}
		}
		else if (rn != null){
			stringIDForName = rn.GetRandomStringIDForName();
		}
		else {
			Debug.LogError("ERROR: We need to assign a stringID for this equipment item", gameObject);
		}
	
		SetText();
	}
	
	/// <summary>
	/// Prefers the localised string for stringIDForName, then the stored fallback name, then three
	/// question marks.
	/// </summary>
	public string GetFinalName(){
		string name;
		
		if (stringIDForName != null && stringIDForName.Length > 0){
			name = LanguageManager.GetString(stringIDForName);
		} else {
			name = equipmentName_Pre340;
			if (name == null || name.Length == 0){
				name = "???";
			}
		}
		
		return name;
	}
	
	/// <summary>
	/// Both descriptions are rebuilt from scratch, so repeated calls do not pile up text. The
	/// detailed text holds the coloured name, one star per rarity point, the rarity and item type
	/// line, then the stats; the condensed text holds only the stats.
	/// </summary>
	public void SetText(){
		//set our UI text
		string col = GetRarityHexColorFromInt(rarity);
		
		detailedDescription = "<size=24><color=" + col + ">" + GetFinalName() + "</color></size>";
		detailedDescription += "\n<size=18><color=#fcff00>";
		for(int i = 0; i < rarity; i ++){
			detailedDescription += "★";
		}
		detailedDescription += "</color></size>";
		string itemType = null;
		MassiveGuiPanelItemVars mgpiv = this.GetComponent<MassiveGuiPanelItemVars>();
		if (mgpiv != null){
			itemType = mgpiv.LocalisedEquipmentTypeString;
		}
		
		StringBuilder sb = new StringBuilder();
		
		sb.Append(LanguageManager.GetString("Rarity_RarityItemType"));
		sb.Replace("%RARITY%", GetRarityNameFromInt(rarity, this.gameObject));
		// itemType stays null without MassiveGuiPanelItemVars, and StringBuilder.Replace with a
		// null value removes the placeholder.
		sb.Replace("%ITEM_TYPE%", itemType);

		detailedDescription += "\n<size=14>" + sb.ToString() + "</size>";
		detailedDescription += "\n";

		
		condensedDescription = "";
		List<string> stats = new List<string>();
		foreach(EquipmentAttribute eq in attributes){
			string txt = "";
			// Attribute types without a case keep an empty label, so only the signed amount is
			// shown.
			switch(eq.attributeType){
			case EquipmentAttributeType.BaseDamage: txt = " " + LanguageManager.GetString("MassiveGui_BaseDamage_Caps"); break;
			case EquipmentAttributeType.CritChance: txt = "% " + LanguageManager.GetString("MassiveGui_CritChance_Caps"); break;
			case EquipmentAttributeType.MaxHealth: txt = " " + LanguageManager.GetString("MassiveGui_MaxHealth_Caps"); break;
			case EquipmentAttributeType.MovementSpeed: txt = "% " + LanguageManager.GetString("MassiveGui_MovementSpeed_Caps"); break;

			case EquipmentAttributeType.AllResistances: txt = " " + LanguageManager.GetString("MassiveGui_AllResistances_Caps"); break;
			case EquipmentAttributeType.AcidResistance: txt = " " + LanguageManager.GetString("MassiveGui_AcidResistance_Caps"); break;
			case EquipmentAttributeType.FireResistance: txt = " " + LanguageManager.GetString("MassiveGui_FireResistance_Caps"); break;
			case EquipmentAttributeType.LightningResistance: txt = " " + LanguageManager.GetString("MassiveGui_LightningResistance_Caps"); break;
			case EquipmentAttributeType.PhysicalResistance: txt = " " + LanguageManager.GetString("MassiveGui_PhysicalResistance_Caps"); break;

			case EquipmentAttributeType.ExplosionDamage: txt = " " + LanguageManager.GetString("MassiveGui_ExplosionDamage_Caps"); break;
			case EquipmentAttributeType.MeleeDamage: txt = " " + LanguageManager.GetString("MassiveGui_MeleeDamage_Caps"); break;
			case EquipmentAttributeType.HealthRegen: txt = " " + LanguageManager.GetString("MassiveGui_HealthRegen_Caps"); break;

			case EquipmentAttributeType.ExtraCoins: txt = " " + LanguageManager.GetString("MassiveGui_CoinFind_Caps"); break;
			case EquipmentAttributeType.ExtraHealthDropChance: txt = "% " + LanguageManager.GetString("MassiveGui_HealthFind_Caps"); break;
			case EquipmentAttributeType.ExtraSouls: txt = " Soul Find"; break;
			case EquipmentAttributeType.ReducedStunDuration: txt = "% " + LanguageManager.GetString("MassiveGui_ReducedStunDuration_Caps"); break;
				
			case EquipmentAttributeType.HealthOnHit: txt = " Health Steal"; break;
			case EquipmentAttributeType.HealthOnKill: txt = " " + LanguageManager.GetString("MassiveGui_HealthOnKill_Caps"); break;

			case EquipmentAttributeType.AxeDamage: txt = " " + LanguageManager.GetString("MassiveGui_AxeDamage_Caps"); break;
			case EquipmentAttributeType.EmeraldDaggerDamage: txt = " " + LanguageManager.GetString("MassiveGui_EmeraldDaggerDamage_Caps"); break;
			case EquipmentAttributeType.FlamethrowerDamage: txt = " " + LanguageManager.GetString("MassiveGui_FlamethrowerDamage_Caps"); break;
			case EquipmentAttributeType.GrenadeDamage: txt = " " + LanguageManager.GetString("MassiveGui_GrenadeDamage_Caps"); break;
			case EquipmentAttributeType.IceWandDamage: txt = " " + LanguageManager.GetString("MassiveGui_IceWandDamage_Caps"); break;
			case EquipmentAttributeType.KatanaDamage: txt = " " + LanguageManager.GetString("MassiveGui_KatanaDamage_Caps"); break;
			case EquipmentAttributeType.RocketLauncherDamage: txt = " " + LanguageManager.GetString("MassiveGui_RocketLauncherDamage_Caps"); break;
			case EquipmentAttributeType.SpikedClubDamage: txt = " " + LanguageManager.GetString("MassiveGui_SpikedClubDamage_Caps"); break;
			case EquipmentAttributeType.BowDamage: txt = " Bow & Arrow Damage"; break;
			}
			
			// The amount is zero-padded to four characters as a sort key: amounts 3 and 12 become
			// 0003 and 0012, so the ascending string sort plus Reverse lists +12 before +3. Equal
			// amounts fall back to the label text.
			string cnt = eq.amount.ToString();
			while (cnt.Length < 4){
				cnt = "0" + cnt;
			}

			stats.Add(cnt + "+" + eq.amount + txt);
		}
		
		stats.Sort();
		stats.Reverse();
		
		for(int i = 0; i < stats.Count; i ++){
			// Drops the four-character key, leaving entries such as +12 followed by the label.
			stats[i] = stats[i].Substring(4);
		}
		
		foreach(string statString in stats){
			detailedDescription += "\n" + statString;
			
			// The condensed text joins the stats with newlines and has no leading newline, unlike
			// the detailed text, which puts one before every stat.
			if (condensedDescription.Length > 0){
				condensedDescription += "\n";
			}
			condensedDescription += statString;
		}
	}
	
	/// <summary>
	/// Rarities 1 to 6 map to their own hex colours; 0, negatives and anything above 6 all get the
	/// seventh.
	/// </summary>
	public static string GetRarityHexColorFromInt(int rarity){
		string col = null;
		switch(rarity){
		case 1: col = rarityColor1; break;
		case 2: col = rarityColor2; break;
		case 3: col = rarityColor3; break;
		case 4: col = rarityColor4; break;
		case 5: col = rarityColor5; break;
		case 6: col = rarityColor6; break;
		default: col = rarityColor7; break;
		}
		return col;
	}
	
	/// <summary>
	/// Unlike the static helper, this treats a rarity below 1 as white instead of the seventh
	/// colour.
	/// </summary>
	public Color GetRarityColorColor(){
		
		//if we want to be detault, set the color to white and return;
		if (rarity < 1){
			return Color.white;
		}

		return GetRarityColorColorFromInt(rarity);
	}
	
	public string GetRarityHex(){
		
		//if we want to be detault, set the color to white and return;
		if (rarity < 1){
			return "#ffffff";
		}
		
		return GetRarityHexColorFromInt(rarity);
	}
	
	public static Color GetRarityColorColorFromInt(int rarity){
		Color col = Color.clear;
		
		switch(rarity){
		case 1: col = rarityColorColor1; break;
		case 2: col = rarityColorColor2; break;
		case 3: col = rarityColorColor3; break;
		case 4: col = rarityColorColor4; break;
		case 5: col = rarityColorColor5; break;
		case 6: col = rarityColorColor6; break;
		default: col = rarityColorColor7; break;
		}
		return col;
	}
	
	public static string GetRarityNameFromInt(int rarity, GameObject go){
		//Russian has grammatical gender, which varies based on the general meaning of the noun.
		//----------------------------------------------
		//For a Shield or Hat we use the masculine form of the rarity name; 
		//for anything else the neutral form is used.

		
		string genderModifier = "";
		// The Russian suffix is chosen here; for example, a rarity-2 shield reads the key
		// Rarity_Uncommon_RussianMasculine.
		Language curLang = LanguageManager.Global.currentLanguage;
		if (curLang == Language.Russian){
			if (go.GetComponent<Shield>() || go.GetComponent<Hat>()){
				genderModifier = "_RussianMasculine";
			} else {
				genderModifier = "_RussianNeutral";
			}
		}
		
		StringBuilder sb = new StringBuilder();
		switch(rarity){
		default: sb.Append("Rarity_Otherworldly"); break;
		case 1: sb.Append("Rarity_Basic"); break;
		case 2: sb.Append("Rarity_Uncommon"); break;
		case 3: sb.Append("Rarity_Fabled"); break;//whimsically medieval
		case 4: sb.Append("Rarity_Rare"); break;
		case 5: sb.Append("Rarity_Legendary"); break;
		case 6: sb.Append("Rarity_Mythical"); break;
		}
		
		//Portuguese is more difficult than that!
		if (curLang == Language.PortugueseBrazil){
			// For Brazilian Portuguese, a plural item takes the plural suffix ahead of gender and
			// a female singular item takes the female suffix. An item without IPTBRItem, or with
			// neither trait, uses the bare key.
			IPTBRItem portugueseItem = go.GetComponent<IPTBRItem>();
			if (portugueseItem != null){
				if (portugueseItem.PTBRSingularity == PTBRItemSingularity.Plural){
					genderModifier = "_Plural";
				} 
				else if (portugueseItem.PTBRGender == PTBRItemGender.Female) {
					genderModifier = "_Female";
				}
			}
		}


		
		
		if (genderModifier.Length > 0){
			sb.Append(genderModifier);
		}
		
		return LanguageManager.GetString(sb.ToString());
	}
}
