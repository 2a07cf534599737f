/*
 * Keeps a single helper object alive through scene loads, together with a list of scores and a
 * submitting flag. SetSubmittingToFalse clears that flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardSubmissionHelper : MonoBehaviour
{
    private void Start()
    {
        // The tag is applied only after this check, so the first helper finds no tagged object and
        // survives, while any later helper finds it and destroys itself.
        if (GameObject.FindGameObjectsWithTag("LeaderboardSubmissionHelper").Length > 0)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        base.gameObject.tag = "LeaderboardSubmissionHelper";
    }

    public void SetSubmittingToFalse()
    {
        this.submitting = false;
    }

    public static void AddScoreToSubmit(int leaderboardIndex, int score)
    {
        // Returns with a log whenever SteamBetaManager.Global is set, and then nothing is added to
        // scoresToSubmit.
        if (SteamBetaManager.Global != null)
        {
            UnityEngine.Debug.Log("Not submitting score to Steam leaderboard because Beta mode is active.");
            return;
        }
    }

    private void Update()
    {
    }

    public bool submitting;

    public List<LeaderboardScoreToSubmit> scoresToSubmit = new List<LeaderboardScoreToSubmit>();
}
