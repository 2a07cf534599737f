// Stand-in for the PlayFab SDK's WebRequestType: only the type of a settings field; no request is ever made.
namespace PlayFab.Internal
{
    public enum WebRequestType
    {
    }
}
