/*
 * Holds the three icon slots of one combat-log row, of which UpdateGUIText fills only icon1.
 */
using System;
using UnityEngine;

[Serializable]
public class CombatLogIconGroup : MonoBehaviour
{
	public GUITexture icon1;

	public GUITexture icon2;

	public GUITexture icon3;
}
