/*
 * Door data holding a paired door and a room to create.
 */
using UnityEngine;

[System.Serializable]
public class Door : InteractiveObject {

	public Door sisterDoor;
	public LevelCreatorRoom roomToCreate;
}
