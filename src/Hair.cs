/*
 * A Garment subtype; Equip parents it to the neck at head height.
 */
using System;
using UnityEngine;

[Serializable]
public class Hair : Garment {
}
