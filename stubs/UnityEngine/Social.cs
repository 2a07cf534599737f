// Stand-in for the engine's social platform access (UnityEngine.Social): no platform is signed in,
// so a reported score is never accepted.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (callback != null)
            {
                callback(false);
            }
        }

        private class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
        }
    }
}
