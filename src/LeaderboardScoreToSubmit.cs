/// <summary>
/// Pairs a score with a leaderboard index; the index defaults to -1 until it is set.
/// </summary>
public class LeaderboardScoreToSubmit
{
    public int leaderboardIndex = -1;

    public int score;
}
