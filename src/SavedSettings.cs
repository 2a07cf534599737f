/*
 * Serializable player settings that SettingsManager loads at startup and writes back through
 * SaveLoad.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable]
public class SavedSettings {
    public bool lockCursorToWindow = true;
    public bool allowBlood = true;
    public MobileMovementTouchType mobileMovementTouchType;
    public float mobileStaticMovementPositionX = 0.18f;
    public float mobileStaticMovementPositionY = 0.25f;
    public Language language;
    public bool languageHasBeenSet = false;

    /// <summary>
    /// Combines the two stored floats; with the defaults this gives (0.18, 0.25).
    /// </summary>
    public Vector2 MobileStaticMovementPosition {
        get {
            return new Vector2(mobileStaticMovementPositionX, mobileStaticMovementPositionY);
        }
    }
}
