using UnityEngine;

/// <summary>
/// SmoothStepHelper on real time (Time.realtimeSinceStartup), so menus and pauses animate while
/// the time scale is 0.
/// </summary>
[System.Serializable]
public class SmoothStepHelperRealTime
{
    public float startTime;
    public float endTime;
    public float duration;

    public static SmoothStepHelperRealTime CreateWithDuration(float duration)
    {
        SmoothStepHelperRealTime ssh = new SmoothStepHelperRealTime();
        ssh.duration = duration;
        ssh.startTime = Time.realtimeSinceStartup;
        ssh.endTime = ssh.startTime + duration;
        return ssh;
    }

    public float GetPercentage()
    {
        if (duration <= 0f)
        {
            return 1f;
        }
        return Mathf.Clamp((Time.realtimeSinceStartup - startTime) / duration, 0f, 1f);
    }

    public bool IsDone()
    {
        return Time.realtimeSinceStartup >= endTime;
    }
}
