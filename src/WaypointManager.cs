using UnityEngine;

/// <summary>
/// The pair of waypoints the hero can travel between, and the rooms they stand in. Waypoint A is
/// set by RoomCreator for the first waypoint, B for each later one. Hero uses
/// the waypoint in the other room as the arrival point.
/// </summary>
public class WaypointManager : MonoBehaviour
{
    public Waypoint waypointA;
    public Waypoint waypointB;
    public LevelCreatorRoom roomA;
    public LevelCreatorRoom roomB;
}
