/*
 * Serializable hat record that carries every field it inherits from SavedShield.
 */
using UnityEngine;

[System.Serializable]
public class SavedHat : SavedShield {
}
