/*
 * Three connectivity states; Connected is 0, so an unset value reads Connected.
 */
namespace CloudOnce.Internal
{
    public enum InternetConnectionStatus
    {
        Connected = 0,
        Disconnected,
        Unstable
    }
}
