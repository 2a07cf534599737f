/*
 * Inspector data for one room exit: target room, paired sister passage, optional prebuilt
 * container, hero spawn offset, fade trigger and flags.
 */
using UnityEngine;

public class LevelCreatorPassage : MonoBehaviour
{
	public LevelCreatorPassageSide side;

	public LevelCreatorRoom nextRoom;

	public LevelCreatorPassage sisterPassage;

	public GameObject nextLevelContainer;

	public bool createSisterPassageFromPreviousRoom;

	public bool startLocked;

	public Vector2 heroSpawnVector;

	public PassageFadeToBlack fadeToBlack;

	public bool createElevator;
}
