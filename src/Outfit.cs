/*
 * Garment subtype that also carries a sleeve sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class Outfit : Garment
{
	public Sprite sleeve;
}
