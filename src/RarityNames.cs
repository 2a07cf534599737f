/*
 * Builds a random localisation string ID for an item name from the rarity (1–7) in the sibling
 * EquipmentAttributes. The ID is stringIDPrefix, then "_", then the rarity digit, then a random
 * index into the matching names list. Only each list's Count is read, not its strings. For
 * example, prefix "Sword", rarity 3 and five entries in names3 can give "Sword_30" through
 * "Sword_34". A rarity outside 1–7 produces "x" for both parts and a warning.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class RarityNames : MonoBehaviour
{
	/// <summary>
	/// Each list's length sets how many name variants exist for that rarity; names1 serves rarity
	/// 1, and so on.
	/// </summary>
	public List<string> names1 = new List<string>();
	public List<string> names2 = new List<string>();
	public List<string> names3 = new List<string>();
	public List<string> names4 = new List<string>();
	public List<string> names5 = new List<string>();
	public List<string> names6 = new List<string>();
	public List<string> names7 = new List<string>();

	public string stringIDPrefix;
	public string flavourString;
	public string flavourStringID;
	public AudioSource equipSound;
		
	public string GetRandomStringIDForName()
	{
		// Only logs; the method still returns an ID that starts with "_".
		if (stringIDPrefix.Length == 0)
		{
			Debug.LogError("ERROR: stringIDPrefix for rarity name for "+gameObject.name+" has length of 0", gameObject);
		}
		
		EquipmentAttributes module = GetComponent<EquipmentAttributes>();
		string rarityString1;
		string rarityString2;
		int randomNumber;
		
		switch(module.rarity)
		{
			case 1:
				// Integer Random.Range excludes its upper bound, so the index runs from 0 to Count
				// - 1.
				randomNumber = Random.Range(0, names1.Count);
				rarityString1 = "1";
				rarityString2 = randomNumber.ToString();
			break;
			case 2:
				randomNumber = Random.Range(0, names2.Count);
				rarityString1 = "2";
				rarityString2 = randomNumber.ToString();
			break;
			case 3:
				randomNumber = Random.Range(0, names3.Count);
				rarityString1 = "3";
				rarityString2 = randomNumber.ToString();
			break;
			case 4:
				randomNumber = Random.Range(0, names4.Count);
				rarityString1 = "4";
				rarityString2 = randomNumber.ToString();
			break;
			case 5:
				randomNumber = Random.Range(0, names5.Count);
				rarityString1 = "5";
				rarityString2 = randomNumber.ToString();
			break;
			case 6:
				randomNumber = Random.Range(0, names6.Count);
				rarityString1 = "6";
				rarityString2 = randomNumber.ToString();
			break;
			case 7:
				randomNumber = Random.Range(0, names7.Count);
				rarityString1 = "7";
				rarityString2 = randomNumber.ToString();
			break;
			default:
				rarityString1 = "x";
				rarityString2 = "x";
			break;
		}

		// The index is appended without a separator, so rarity 1 with index 12 gives "Sword_112".
		string stringToUse = CreateStringToUse(stringIDPrefix, rarityString1, rarityString2);
		if (stringIDPrefix.Length == 0 || rarityString1 == "x")
		{
			Debug.LogWarning("WARNING: random stringID for item name does not exist for gameObject "+gameObject.name, gameObject);
		}
		
		return stringToUse;
	}
	
	string CreateStringToUse(string entityTypeString, string numberPart1, string numberPart2)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(entityTypeString);
		sb.Append("_");
		sb.Append(numberPart1);
		sb.Append(numberPart2);		
		return sb.ToString();		
	}
}
