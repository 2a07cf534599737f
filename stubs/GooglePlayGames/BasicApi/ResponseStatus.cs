// Stand-in for the Play Games plugin's ResponseStatus: only named in src/GooglePlayGames signatures.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
    }
}
