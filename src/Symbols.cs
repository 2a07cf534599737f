/*
 * Holds shared symbol text that is only set once a Symbols component runs Awake.
 */
using UnityEngine;

public class Symbols : MonoBehaviour
{
	/// <summary>
	/// Stays null until a Symbols component in the scene has run Awake.
	/// </summary>
	public static string Checkmark;

	void Awake()
	{
		Checkmark = "✓";
	}
}
