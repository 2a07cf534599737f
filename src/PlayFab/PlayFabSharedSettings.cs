using PlayFab;
using PlayFab.Internal;
using UnityEngine;
#if UNITY_WSA
#endif

namespace PlayFab
{
    public class PlayFabSharedSettings : ScriptableObject
    {
        public string ProductionEnvironmentUrl = "";
        public string TitleId;
        public WebRequestType RequestType;
        public int RequestTimeout = 2000;
        public bool RequestKeepAlive = true;
        public bool CompressApiData = true;
        public PlayFabLogLevel LogLevel = PlayFabLogLevel.Warning | PlayFabLogLevel.Error;
        public string LoggerHost = "";
        public int LoggerPort;
        public int LogCapLimit = 30;
        public bool EnableRealTimeLogging;
    }
}
