/*
 * Garment subtype that adds no fields of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class Pants : Garment
{
}
