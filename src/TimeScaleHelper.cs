/*
 * Sets Unity's time scale, doubling the requested value while the current challenge is a
 * double-speed one.
 */
using UnityEngine;

public class TimeScaleHelper : MonoBehaviour
{ 
    public static void SetTimeScale(float normalScale)
    {
        ChallengeManager cm = ChallengeManager.Get ();

        if (cm != null)
        {
            if (cm.currentChallenge.type == ChallengeType.DoubleSpeedChallenge)
            {
                // For example, a request for 0.75 becomes 1.5. With no ChallengeManager, the value
                // is applied unchanged.
                normalScale *= 2;
            }
        }

        Time.timeScale = normalScale;
    }
}
