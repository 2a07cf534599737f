/*
 * Equip attaches a piece of clothing to a hero and updates the hero's wardrobe lists. It checks
 * which of Outfit, Pants, Hair or Hat is on this object and runs only the first branch that
 * matches. That branch parents the item under the hero or its neck, sets its local position, scale
 * and rotation, and replaces any worn outfit or hat. On first use it also builds four offset
 * copies of the sprite plus a SpriteHitFlasher that covers all five renderers. Every call ends by
 * refreshing the hero's passive gear totals.
 */
using System.Collections.Generic;
using UnityEngine;

public class Garment : MonoBehaviour, IPTBRItem {

	public PTBRItemGender ptbrGender;
	public PTBRItemGender PTBRGender {
		get {
			return ptbrGender;
		}
	}

	public PTBRItemSingularity ptbrSingularity;
	public PTBRItemSingularity PTBRSingularity {
		get {
			return ptbrSingularity;
		}
	}

	/// <summary>
	/// Assigned by Equip; later code reads hero.em, hero.ui and hero.passives through it.
	/// </summary>
	public Hero hero;
	/// <summary>
	/// Instantiated four times to make the directional copies, so it must be set before the first
	/// Equip that builds them.
	/// </summary>
	public GameObject prefab;
	/// <summary>
	/// North, south, east and west start null and are filled by Equip; a non-null north means the
	/// copies already exist, so they are built only once.
	/// </summary>
	public SpriteRenderer north;
	public SpriteRenderer south;
	public SpriteRenderer east;
	public SpriteRenderer west;
	public SpriteHitFlasher spriteHitFlasher;
	public string textID;
	
	public void Equip(Hero newHero) {
		hero = newHero;
		
		Outfit thisOutfit = GetComponent<Outfit>();
		Pants thisPants = GetComponent<Pants>();
		Hair thisHair = GetComponent<Hair>();
		Hat thisHat = GetComponent<Hat>();

		EquipmentAttributes tempEquipmentAttributes = null;
		EquipmentAttributes thisEquipmentAttributes = GetComponent<EquipmentAttributes>();
		// Starts at -1, meaning no insertion point was found, so the item is appended; the outfit
		// and hat branches both use it, but only one branch runs per call.
		int indexToInsertAt = -1;
		
		if (thisOutfit != null) {
			// The previous outfit is only deactivated; it stays parented and stays in em.outfits.
			if (hero.outfit != null) {
				hero.outfit.gameObject.SetActive(false);
			}
			
			SpriteRenderer thisOutfitSpriteRenderer = thisOutfit.GetComponent<SpriteRenderer>();
			thisOutfitSpriteRenderer.sortingLayerName = "PathDwellers1";
			thisOutfitSpriteRenderer.sortingOrder = 0;
			
			thisOutfit.transform.parent = hero.transform;
			thisOutfit.transform.localPosition = new Vector3(0, 0, -2);
			thisOutfit.transform.localScale = new Vector3(1, 1, 1);
			thisOutfit.transform.localRotation = Quaternion.identity;
			
			hero.outfit = thisOutfit;
			
			// Both sleeves take the single sleeve sprite of the new outfit.
			hero.rightSleeve.sprite = thisOutfit.sleeve;
			hero.leftSleeve.sprite = thisOutfit.sleeve;
			
			// Adds the outfit only if it is not already listed, keeping the list ordered by
			// descending rarity: it goes before the first entry of lower rarity. With rarities
			// [7,5,3], a new 5 goes in at index 2, giving [7,5,5,3], so equal rarities land after
			// existing ones.
			if (!hero.em.outfits.Contains(thisOutfit)) {
				if (hero.em.outfits.Count > 0) {
					foreach (Outfit o in hero.em.outfits) {
						tempEquipmentAttributes = o.GetComponent<EquipmentAttributes>();
						// Both this item and every listed outfit must carry EquipmentAttributes,
						// since rarity is read from each without a null check.
						if (thisEquipmentAttributes.rarity > tempEquipmentAttributes.rarity) {
							indexToInsertAt = hero.em.outfits.IndexOf(o);
							break;
						}
					}
				}
				
				if (indexToInsertAt >= 0) {
					hero.em.outfits.Insert(indexToInsertAt, thisOutfit);
				} else {
					hero.em.outfits.Add(thisOutfit);
				}	
			}
			
			thisOutfit.gameObject.SetActive(true);
			
			// Rarities 5, 6 and 7 each send a different achievement message; any other rarity
			// sends nothing.
			if (hero.CanSubmitAchievements()) {
				EquipmentAttributes thisOutfitEA = thisOutfit.GetComponent<EquipmentAttributes>();
				if (thisOutfitEA != null && thisOutfitEA.rarity == 5) {
					hero.ui.achievementHelper.SendMessage("LegendaryOutfit");
				} else if (thisOutfitEA != null && thisOutfitEA.rarity == 6) {
					hero.ui.achievementHelper.SendMessage("MythicalOutfit");
				} else if (thisOutfitEA != null && thisOutfitEA.rarity == 7) {
					hero.ui.achievementHelper.SendMessage("OtherworldlyOutfit");
				}	
			}
		} else if (thisPants != null) {
			thisPants.transform.parent = hero.transform;
			thisPants.transform.localPosition = new Vector3(0, 0, -1);
			thisPants.transform.localScale = new Vector3(1, 1, 1);
			thisPants.transform.localRotation = Quaternion.identity;
			
			hero.pants = thisPants;
		} else if (thisHair != null) {
			thisHair.transform.parent = hero.neck.transform;
			// Hair sits at the head's local position within the neck, with its z overridden to -1;
			// hats use the same placement with z -2.
			thisHair.transform.localPosition = hero.head.transform.localPosition;
			Vector3 thisHairPos = thisHair.transform.localPosition;
			thisHairPos.z = -1;
			thisHair.transform.localPosition = thisHairPos;
			thisHair.transform.localScale = new Vector3(1, 1, 1);
			thisHair.transform.localRotation = Quaternion.identity;
			
			hero.hair = thisHair;
		} else if (thisHat != null) {
			if (hero.hat != null) {
				hero.hat.gameObject.SetActive(false);
			}
			
			SpriteRenderer thisHatSpriteRenderer = thisHat.GetComponent<SpriteRenderer>();
			thisHatSpriteRenderer.sortingLayerName = "PathDwellers1";
			thisHatSpriteRenderer.sortingOrder = 1;
		
			thisHat.transform.parent = hero.neck.transform;
			thisHat.transform.localPosition = hero.head.transform.localPosition;
			Vector3 thisHatPos = thisHat.transform.localPosition;
			thisHatPos.z = -2;
			thisHat.transform.localPosition = thisHatPos;
			thisHat.transform.localScale = new Vector3(1, 1, 1);
			thisHat.transform.localRotation = Quaternion.identity;
			
			hero.hat = thisHat;
			
			// Hair visibility follows the new hat's hideHair flag, but only if hair is already
			// equipped.
			if (hero.hair != null) {
				if (thisHat.hideHair) {
					hero.hair.gameObject.SetActive(false);
				} else {
					hero.hair.gameObject.SetActive(true);
				}
			}
			
			// Same descending-rarity insertion as for outfits, applied to em.hats.
			if (!hero.em.hats.Contains(thisHat)) {
				if (hero.em.hats.Count > 0) {
					foreach (Hat h in hero.em.hats) {
						tempEquipmentAttributes = h.GetComponent<EquipmentAttributes>();
						if (thisEquipmentAttributes.rarity > tempEquipmentAttributes.rarity) {
							indexToInsertAt = hero.em.hats.IndexOf(h);
							break;
						}
					}
				}
				
				if (indexToInsertAt >= 0) {
					hero.em.hats.Insert(indexToInsertAt, thisHat);
				} else {
					hero.em.hats.Add(thisHat);
				}
			}
			
			thisHat.gameObject.SetActive(true);
			
			if (hero.CanSubmitAchievements()) {
				EquipmentAttributes thisHatEA = thisHat.GetComponent<EquipmentAttributes>();
				if (thisHatEA != null) {	
					if (thisHatEA.rarity == 5) {
						hero.ui.achievementHelper.SendMessage("LegendaryHeadgear");
					} else if (thisHatEA.rarity == 6) {
						hero.ui.achievementHelper.SendMessage("MythicalHeadgear");
					} else if (thisHatEA.rarity == 7) {
						hero.ui.achievementHelper.SendMessage("OtherworldlyHeadgear");
					}	
				}	
			}
		}
		
		// Copies are built only when none exist yet and this object's parent holds no Garment; the
		// parent must be non-null here.
		if (north == null && transform.parent.GetComponent<Garment>() == null) {
			for (int i = 0; i < 4; i++) {
				SpriteRenderer clone = ((GameObject) Instantiate(prefab)).GetComponent<SpriteRenderer>();
				// Removing the Garment component keeps each copy from acting as a garment; Unity
				// applies Destroy at the end of the frame.
				Destroy(clone.GetComponent<Garment>());
				clone.transform.parent = transform;
				clone.transform.localPosition = Vector3.zero;
				Vector3 posi = clone.transform.localPosition;
				// Local z is this garment's own local z plus 0.1, so an outfit at -2 gives its
				// copies -1.9.
				posi.z = clone.transform.parent.localPosition.z + .1f;
				clone.transform.localPosition = posi;
				clone.transform.localScale = transform.localScale;
				clone.transform.localRotation = transform.localRotation;
				
				// Each of the four passes fills the first empty slot, in the order north, south,
				// east, west, shifting it 0.01 along y or x.
				if (north == null) {
					north = clone;
					north.gameObject.name += " North";
					Vector3 pos = north.transform.localPosition;
					pos.y += .01f;
					north.transform.localPosition = pos;
				} else if (south == null) {
					south = clone;
					south.gameObject.name += " South";
					Vector3 pos = south.transform.localPosition;
					pos.y += -.01f;
					south.transform.localPosition = pos;
				} else if (east == null) {
					east = clone;
					east.gameObject.name += " East";
					Vector3 pos = east.transform.localPosition;
					pos.x += .01f;
					east.transform.localPosition = pos;
				} else if (west == null) {
					west = clone;
					west.gameObject.name += " West";
					Vector3 pos = west.transform.localPosition;
					pos.x += -.01f;
					west.transform.localPosition = pos;
				}
			}
			
			// Children are gathered into a list first so the transforms are not changed while they
			// are being enumerated.
			List<Transform> childrenToDestroy = new List<Transform>();
			foreach (Transform child in north.transform) {
				childrenToDestroy.Add(child);
			}
			foreach (Transform child in south.transform) {
				childrenToDestroy.Add(child);
			}
			foreach (Transform child in east.transform) {
				childrenToDestroy.Add(child);
			}
			foreach (Transform child in west.transform) {
				childrenToDestroy.Add(child);
			}
			while (childrenToDestroy.Count > 0) {
				Transform child = childrenToDestroy[0];
				childrenToDestroy.RemoveAt(0);
				Destroy(child.gameObject);
			}
			
			// Entry 0 is this object's own renderer and entries 1 to 4 are the copies;
			// SetOrigColors runs only after all five are assigned.
			spriteHitFlasher = gameObject.AddComponent<SpriteHitFlasher>();
			spriteHitFlasher.spriteDatas = new SpriteData[5];
			for (int i = 0; i < 5; i++) {
				spriteHitFlasher.spriteDatas[i] = new SpriteData();	
			}
			spriteHitFlasher.spriteDatas[0].spriteRenderer = GetComponent<SpriteRenderer>();
			spriteHitFlasher.spriteDatas[1].spriteRenderer = north;
			spriteHitFlasher.spriteDatas[2].spriteRenderer = south;
			spriteHitFlasher.spriteDatas[3].spriteRenderer = east;
			spriteHitFlasher.spriteDatas[4].spriteRenderer = west;
			spriteHitFlasher.SetOrigColors();
		}
		
		// Runs on every call, whichever branch was taken.
		hero.passives.UpdateGearAmounts();
	}
}
