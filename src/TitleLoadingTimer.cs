/*
 * Measures how long the first level takes to load and stores it for later loading bars. It
 * survives scene changes, starts timing when TitleLogo calls StartTimer, and on the first load of
 * any scene other than index 0 saves the seconds to PlayerPrefs, then destroys itself.
 */
using UnityEngine;

public class TitleLoadingTimer : MonoBehaviour
{
    public float startTime;
    public float endTime;

    void Awake()
    {
        DontDestroyOnLoad (gameObject);
    }

    public void StartTimer()
    {
        startTime = Time.time;
    }

    void OnLevelWasLoaded()
    {
        // Loads of scene 0, the title, are ignored, so only the trip out of the title is measured.
        if (Application.loadedLevel != 0)
        {
            endTime = Time.time;

            // Whole seconds minus one. For example, 7.6 seconds floors to 7 and is stored as 6.
            int difference = (Mathf.FloorToInt(endTime - startTime) - 1);

            PlayerPrefs.SetInt("TitleLoadingTimerDuration", difference);
            PlayerPrefsManager.SavePlayerPrefs();

            Debug.Log("Loading took " + difference + " seconds.  Start time was " + startTime + ".  End time was " + endTime + ".");

            Destroy(gameObject);
        }
    }
}
