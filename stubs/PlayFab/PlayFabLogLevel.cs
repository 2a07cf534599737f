// Stand-in for the PlayFab SDK's PlayFabLogLevel: the levels src/PlayFab/PlayFabSharedSettings names.
using System;

namespace PlayFab
{
    [Flags]
    public enum PlayFabLogLevel
    {
        Warning = 4,
        Error = 8
    }
}
