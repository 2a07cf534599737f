/*
 * Pairs a level number with a starting health value for heroes.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelModifier : MonoBehaviour
{
	public int levelNumber;

	public int heroStartingHealth;
}
