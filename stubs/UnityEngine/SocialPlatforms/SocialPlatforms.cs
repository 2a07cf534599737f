// Stand-in for the engine's social platform interfaces (UnityEngine.SocialPlatforms).
namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard
    {
        string id { get; set; }
    }

    public interface IAchievement
    {
    }

    public interface IAchievementDescription
    {
    }
}
