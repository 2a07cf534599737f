/*
 * Hidden is 1 and Revealed 2, so default(EventVisibility) matches neither.
 */
namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }
}
