/*
 * Serializable record of one equipment item: its names, type, rarity, equip state, wheel slot and
 * attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class SavedWeapon {
    public string stringIDForName = "";
    public string weaponType;
    public string equipmentName;
    public int rarity;
    public bool isEquipped;
    public int weaponWheelSlotIndex = -1;

    public List<EquipmentAttribute> attributes = new List<EquipmentAttribute>();
}
