/*
 * Draws a progress bar for the title load, timed from the last measured load duration instead of
 * real load progress. It reads the seconds that TitleLoadingTimer stored in PlayerPrefs, widens
 * the front bar with SmoothStep over that span, and keeps the soul object riding the bar's leading
 * edge.
 */
using UnityEngine;

public class TitleLoadingBar : MonoBehaviour
{
    public GameObject soul;
    public GUITexture loadingBar;
    public GUITexture loadingBarBehind;
    public float amazonFireTvLoadingTime;

    public float timeStartedLoading;
    public float endTime;

    [Header("PlayerPrefs Timer Duration")]
    public float playerPrefsTimerDuration;

    public void Awake()
    {
        Rect copy = loadingBarBehind.pixelInset;
        // The back bar spans the screen minus 60 pixels, and the front bar starts empty.
        copy.width = Screen.width - 60;
        loadingBarBehind.pixelInset = copy;

        Rect copy2 = loadingBar.pixelInset;
        copy2.width = 0;
        loadingBar.pixelInset = copy2;

        this.timeStartedLoading = Time.time;
        // GetInt gives whole seconds, as TitleLoadingTimer stored them with FloorToInt.
        this.playerPrefsTimerDuration = PlayerPrefs.GetInt("TitleLoadingTimerDuration");
        this.endTime = (this.timeStartedLoading + this.playerPrefsTimerDuration);
        soul.SetActive(true);
        // Runs one Update straight away so bar and soul are placed before the first frame draws.
        Update();
    }

    public void Update()
    {
        // Elapsed fraction of the expected duration. For example, 3 seconds into a stored 6 gives
        // 0.5.
        float percentComplete = this.playerPrefsTimerDuration > 0 ? (Time.time - this.timeStartedLoading)/this.playerPrefsTimerDuration : 1f;

        Rect copy = loadingBar.pixelInset;
        // Caps the width 15 pixels short of the back bar. With a 1280-pixel screen and a fraction
        // of 0.5, the width is 602.5, half of 1205.
        copy.width = Mathf.SmoothStep(0, Screen.width - 60 - 15, percentComplete);
        loadingBar.pixelInset = copy;

        // The tip of the bar in screen pixels, raised 1 pixel. A z of 10 sets the depth that
        // ScreenToWorldPoint projects to in front of the main camera.
        Vector3 ssp = new Vector3(loadingBar.pixelInset.x + loadingBar.pixelInset.width, loadingBar.pixelInset.y + 1, 10f);
        soul.transform.position = Camera.main.ScreenToWorldPoint(ssp);
    }
}
