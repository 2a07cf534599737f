/*
 * Holds an ordered list of rooms set in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelCreatorRoomSequence : MonoBehaviour
{
	public List<LevelCreatorRoom> rooms = new List<LevelCreatorRoom>();
}
