/*
 * While enabled, keeps drifting the game speed between random targets and bends music pitch to
 * match. Each leg eases from the previous target to a new one between 0.5 and 2 over 3 to 6
 * seconds. The value goes through TimeScaleHelper, so a double-speed challenge doubles it.
 * Disabling restores speed 1.
 */
using UnityEngine;

public class TimeScaleFluctuator : MonoBehaviour
{
    public SmoothStepHelperRealTime sshrt;
    public float scaleA;
    public float scaleB;
    public AudioSource music;

    public void OnEnable()
    {
        scaleA = 1;
        scaleB = 1;
        SetTargetTimeScale ();
    }

    public void SetTargetTimeScale()
    {
        // Chains legs: the old end value becomes the new start, so the speed has no jump between
        // legs.
        scaleA = scaleB;
        scaleB = Random.Range (0.5f, 2);
        sshrt = SmoothStepHelperRealTime.CreateWithDuration (Random.Range (3f, 6f));
    }

    public void Update()
    {
        // When the time scale is 0, such as a pause, nothing is written, so this component never
        // overrides a stopped game.
        if (Time.timeScale > 0)
        {
            TimeScaleHelper.SetTimeScale (Mathf.SmoothStep (scaleA, scaleB, sshrt.GetPercentage ()));

            if (Time.timeScale == 1)
            {
                music.pitch = 1;
            }
            else if (Time.timeScale < 1)
            {
                // Slower speeds map to pitch 0.9 to 1. For example, a scale of 0.75 gives t = 0.5
                // and a pitch of 0.95, and a scale of 0.5 or lower gives 0.9. SmoothStep clamps t.
                music.pitch = Mathf.SmoothStep(1, 0.9f, (1 - Time.timeScale) / 0.5f);
            }
            else if (Time.timeScale > 1)
            {
                // Faster speeds map to pitch 1 to 1.1. A scale of 1.5 gives 1.05, and a scale of 2
                // or more gives 1.1.
                music.pitch = Mathf.SmoothStep(1, 1.1f, Time.timeScale - 1);
            }

            if (sshrt.IsDone ())
            {
                SetTargetTimeScale ();
            }
        }
    }

    public void OnDisable()
    {
        CancelInvoke ();
        // Goes through the helper, so inside a double-speed challenge the restored scale is 2, not
        // 1.
        TimeScaleHelper.SetTimeScale (1);
    }
}
