/*
 * Shows the last frame's rate in a UI Text at most every half second of unscaled time, so time
 * scaling and pauses do not affect it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FpsCounter : MonoBehaviour
{
    public float timeLastUpdated;
    [Header("Colors")]
    public Color redColor;
    public Color greenColor;
    public Text text;

    void LateUpdate() {
        if (Time.unscaledTime >= timeLastUpdated + 0.5f) {
            float currentFps = 1.0f / Time.unscaledDeltaTime;
	        text.text = ((int)currentFps).ToString() + " FPS";
            // Lerp clamps, so 30 FPS is midway and 60 or more is full green.
            text.color = Color.Lerp(redColor, greenColor, currentFps / 60.0f);
            timeLastUpdated = Time.unscaledTime;
        }
    }
}
