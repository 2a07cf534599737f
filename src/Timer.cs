using UnityEngine;

/// <summary>
/// A countdown on game time. SetNewDuration restarts it; IsDone and PercentageDone tell how far
/// it has run. A timer never set counts as done.
/// </summary>
[System.Serializable]
public class Timer
{
    public float startTime;
    public float duration;

    public void SetNewDuration(float newDuration)
    {
        startTime = Time.time;
        duration = newDuration;
    }

    public bool IsDone
    {
        get { return Time.time >= startTime + duration; }
    }

    public float PercentageDone
    {
        get
        {
            if (duration <= 0f)
            {
                return 1f;
            }
            return Mathf.Clamp((Time.time - startTime) / duration, 0f, 1f);
        }
    }
}
