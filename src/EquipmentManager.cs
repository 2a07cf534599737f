/*
 * Keeps the shield list ordered by rarity, highest first: AcquireEquipment inserts a new shield
 * before the first held shield of lower rarity, or appends it. Outfits and hats are recognised but
 * not stored, and any other object logs a warning.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentManager : MonoBehaviour {
	
	public Hero hero;
	public List<Outfit> outfits = new List<Outfit>();
	public List<Hat> hats = new List<Hat>();
	public List<Shield> shields = new List<Shield>();
	public List<EquipmentAttributeType> equipmentAttributeTypes = new List<EquipmentAttributeType>();
	
	public void AcquireEquipment(GameObject go){
		
		Outfit outfit = go.GetComponent<Outfit>();
		Hat hat = go.GetComponent<Hat>();
		Shield shield = go.GetComponent<Shield>();
		EquipmentAttributes tempEquipmentAttributes = null;
		
		EquipmentAttributes equipmentAttributes = go.GetComponent<EquipmentAttributes>();
		int index = -10;
		
		
		if (outfit != null){
			
		} else if (hat != null){
			
		} else if (shield != null){
			if (shields.Count > 0){
				foreach(Shield currentShield in shields){
					tempEquipmentAttributes = currentShield.GetComponent<EquipmentAttributes>();
					// The strict comparison puts a new shield after held ones of equal rarity;
					// rarities 5, 3, 1 plus a new 3 give 5, 3, 3, 1.
					if (equipmentAttributes.rarity > tempEquipmentAttributes.rarity){
						index = shields.IndexOf(currentShield);
						break;
					}
				}
			}
			
			if (index >= 0){
				shields.Insert(index, shield);
			} else {
				shields.Add(shield);
			}
			
		} else {
			Debug.LogWarning(go.name + " is not an Outfit, Hat, nor Shield.");
		}
	}
}
