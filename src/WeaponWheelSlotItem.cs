/*
 * Holds a slot item's quantity label and its local positions, and logs a warning on Awake unless
 * there are exactly eight.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class WeaponWheelSlotItem : MonoBehaviour {
	public List<Vector3> localPositions;
	public Text quantityText;
	public void Awake()
	{
		if(localPositions.Count != 8)
		{
			Debug.LogWarning("Warning: localPositions.Count != 8 for WeaponWheelSlotItem " + this.gameObject.name);
		}
	}
}
