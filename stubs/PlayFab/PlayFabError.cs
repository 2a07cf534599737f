// Stand-in for the PlayFab SDK's PlayFabError: only named by src/PlayFab/ErrorCallback; no request is ever made.
namespace PlayFab
{
    public class PlayFabError
    {
    }
}
