using UnityEngine;
using Xunit;

public class LeaderboardTests : GameTest
{
    [Fact]
    public void ScoresReachTheStandInsThatAreNotSignedInAndNothingIsSubmitted()
    {
        Hero hero = DungeonScene.Build();
        hero.ui.achievementHelper.AddComponent<AchievementHelper>();
        hero.ui.achievementHelper.SetActive(true);
        hero.ui.steamManager = new GameObject("SteamManager");
        LeaderboardSubmissionHelper submissions = new GameObject("Submissions").AddComponent<LeaderboardSubmissionHelper>();
        GameObject second = new GameObject("SecondSubmissions");
        Frames(1);
        second.AddComponent<LeaderboardSubmissionHelper>();
        Frames(1);
        Assert.Equal("LeaderboardSubmissionHelper", submissions.gameObject.tag);
        Assert.True(second == null); // one helper is kept across scenes

        // The death screen's restart hands a run of 3 rooms to the submitter, which sends it on to
        // the standard, monthly and (in a challenge) challenge leaderboards.
        hero.levelCreator.state = LevelCreatorState.Idle;
        hero.levelCreator.roomsClearedInPreviousGame = 5;
        YouHaveDied.CreateNewGame();
        HighScoreSubmitter submitter = GameObject.Find("HighScoreSubmitter").GetComponent<HighScoreSubmitter>();
        ChallengeManager.Get().SetCurrentChallenge(ChallengeManager.Get().challenges[11]);
        submitter.SubmitScore(hero);
        Assert.Empty(submissions.scoresToSubmit);

        // Game Center's stand-in answers "not submitted"; the submitter then removes itself.
        submitter.SubmitChallengeScoreToIosLeaderboard();
        Frames(1);
        Assert.True(submitter == null);
    }
}
