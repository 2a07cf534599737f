/*
 * Holds a URL, a WWW request, an ID string and a done flag; Awake disables the component
 * immediately.
 */
using UnityEngine;

public class SteamMonthlyLeaderboardIdFetcher : MonoBehaviour {

	public static SteamMonthlyLeaderboardIdFetcher Global;
	
	[Header("Steam Monthly Leaderboard ID Fetcher")]
	public string url;

	public WWW www;

	public string encryptedID = "";

	public bool fetchingDone;

	void Awake() {
		enabled = false;
	}

}
