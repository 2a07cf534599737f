/// <summary>
/// Steps of the Bloat's behaviour (Bloat.state). Idle 0 is the unset value; Init starts it
/// Patrolling.
/// </summary>
public enum BloatState
{
    Idle = 0,
    Patrolling = 1,
    Exclaiming = 2,
    JumpingTowardsHero = 3,
    Suiciding = 4,
    PauseBeforeResetting = 5
}
