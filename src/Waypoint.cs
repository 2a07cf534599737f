using UnityEngine;

/// <summary>
/// A teleport pad. RoomCreator places it, sets heroSpawnVector (in room units, scaled by
/// LevelCreator when the hero arrives) and makes the first one waypoint A of the
/// WaypointManager. Every later waypoint makes itself waypoint B, with the room it stands in, so
/// the hero can travel between the first waypoint room and the latest one.
/// </summary>
public class Waypoint : MonoBehaviour
{
    // How long the departing hero swirls away (HeroIsWaypointing fades the hero out over 1 second)
    // before the screen goes black.
    public static float swirlDuration = 1f;

    public AudioSource arrivalSound;
    public AudioSource departureSound;
    public Vector2 heroSpawnVector;

    public void Start()
    {
        WaypointManager waypointManager = Hero.GetHero().ui.GetComponent<WaypointManager>();
        if (waypointManager.waypointA != this)
        {
            waypointManager.waypointB = this;
            waypointManager.roomB = transform.parent.GetComponent<LevelCreatorRoom>();
        }
    }
}
