/*
 * Delegate signature for handlers taking a single PlayFabError and returning nothing.
 */
namespace PlayFab
{
    public delegate void ErrorCallback(PlayFabError error);
}
