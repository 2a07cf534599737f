using UnityEngine;

/// <summary>
/// Progress of a timed animation on game time (Time.time). CreateWithDuration starts it now;
/// GetPercentage is the fraction 0..1 of the time gone, which callers ease with Mathf.SmoothStep;
/// IsDone once the end time is reached. Callers may move startTime and endTime themselves.
/// </summary>
[System.Serializable]
public class SmoothStepHelper
{
    public float startTime;
    public float endTime;
    public float duration;

    public static SmoothStepHelper CreateWithDuration(float duration)
    {
        SmoothStepHelper ssh = new SmoothStepHelper();
        ssh.duration = duration;
        ssh.startTime = Time.time;
        ssh.endTime = ssh.startTime + duration;
        return ssh;
    }

    public float GetPercentage()
    {
        if (duration <= 0f)
        {
            return 1f;
        }
        return Mathf.Clamp((Time.time - startTime) / duration, 0f, 1f);
    }

    public bool IsDone()
    {
        return Time.time >= endTime;
    }

    public void ExtendDuration(float extra)
    {
        duration += extra;
        endTime += extra;
    }
}
