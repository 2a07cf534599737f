/*
 * Adds a textID string to the saved weapon data.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SavedShield : SavedWeapon {
    public string textID;
}
