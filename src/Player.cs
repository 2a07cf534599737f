/*
 * A serializable per-player record for local co-op, plus conversion between PlayerColor values and
 * their English names. For the eight listed names, the two converters are inverses of each other.
 */
using UnityEngine;
using System;
using InControl;

[Serializable]
public class Player {
	public int number;
	public LocalCoopSetupInputType gamepadInputType;
	public string inputDriver;
	public string displayName;
	public GameObject indicatorPoint;
	public GameObject indicatorPointNonMelee;
	
	/// <summary>
	/// Any other string, including a different case such as "green", yields default(PlayerColor),
	/// the enum's zero value.
	/// </summary>
	public static PlayerColor GetPlayerColorFromString(string s) {
		PlayerColor color = default(PlayerColor);
		switch (s) {
			case "Green":
			color = PlayerColor.Green;
			break;
			case "Red":
			color = PlayerColor.Red;
			break;
			case "Blue":
			color = PlayerColor.Blue;
			break;
			case "Pink":
			color = PlayerColor.Pink;
			break;
			case "Purple":
			color = PlayerColor.Purple;
			break;
			case "Turquoise":
			color = PlayerColor.Turquoise;
			break;
			case "Orange":
			color = PlayerColor.Orange;
			break;
			case "Yellow":
			color = PlayerColor.Yellow;
			break;
		}
		
		return color;
	}
	
	/// <summary>
	/// A value outside the eight cases returns an empty string.
	/// </summary>
	public static string GetPlayerColorAsString(PlayerColor playerColor) {
		string color = "";
		switch (playerColor) {
			case PlayerColor.Green:
			color = "Green";
			break;
			case PlayerColor.Red:
			color = "Red";
			break;
			case PlayerColor.Blue:
			color = "Blue";
			break;
			case PlayerColor.Pink:
			color = "Pink";
			break;
			case PlayerColor.Purple:
			color = "Purple";
			break;
			case PlayerColor.Turquoise:
			color = "Turquoise";
			break;
			case PlayerColor.Orange:
			color = "Orange";
			break;
			case PlayerColor.Yellow:
			color = "Yellow";
			break;
		}
		
		return color;
	}
	
}
