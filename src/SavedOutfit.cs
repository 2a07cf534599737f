using UnityEngine;
using System;

/// <summary>
/// A serializable class containing saved data about an Outfit.
/// </summary>
[System.Serializable]
public class SavedOutfit : SavedShield {

    public SavedOutfit()
    {
    }
}
