using UnityEngine;

/// <summary>
/// A teleport pad. RoomCreator places it, sets heroSpawnVector (in room units, scaled by
/// LevelCreator when the hero arrives) and makes the first one waypoint A of the
/// WaypointManager and each later one waypoint B.
/// </summary>
public class Waypoint : MonoBehaviour
{
    // How long the departing hero swirls away (HeroIsWaypointing fades the hero out over 1 second)
    // before the screen goes black.
    public static float swirlDuration = 1f;

    public AudioSource arrivalSound;
    public AudioSource departureSound;
    public Vector2 heroSpawnVector;
}
