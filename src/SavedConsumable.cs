using UnityEngine;

[System.Serializable]
public class SavedConsumable {
	public string consumableType;
	public int quantity;
	public bool isEquipped;
	public int weaponWheelSlotIndex = -1; // Used to place the Consumable on the Weapon Wheel in the Consumables section.
}
