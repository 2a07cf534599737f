/*
 * A Garment subtype; when hideHair is set, Equip hides the hero's hair.
 */
using System;

[Serializable]
public class Hat : Garment {
    public bool hideHair;
}
