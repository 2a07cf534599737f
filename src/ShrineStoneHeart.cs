/*
 * A heart stone that pulses. It waits waitDuration at smallScale, grows to normalScale over
 * pulseDuration with a beat sound, then shrinks back over pulseDuration. Each SetStateTo method
 * switches the state and starts a fresh timer, which Update polls.
 */
using UnityEngine;

public class ShrineStoneHeart : ShrineStone 
{
    #region PUBLIC VARS
    [Header("Heart Stone State")]
    public HeartStoneState heartStoneState;
    public SmoothStepHelper sshHeartStone;

    [Header("Heart Stone Vars")]
    public Vector3 smallScale;
    public Vector3 normalScale;
    public float waitDuration;
    public float pulseDuration;

    [Header("Sound")]
    public AudioSource beatSound;
    #endregion

	#region METHODS  
    /// <summary>
    /// Starts the loop in the waiting state, already at smallScale.
    /// </summary>
    void Start()
    {
        SetStateToWaiting();
    }

    void Update()
    {
        // The whole state machine, including the timer checks, is skipped while the sprite is not
        // rendered by any camera.
        if (spriteRenderer.isVisible)
        {
            switch (heartStoneState)
            {
                case HeartStoneState.Waiting:
                    if (sshHeartStone.IsDone())
                    {
                        SetStateToExpanding();
                    }
                    break;
                case HeartStoneState.Expanding:
                    // SmoothStep eases the growth. At a percentage of 0.5 the scale is exactly
                    // halfway between smallScale and normalScale.
                    transform.localScale = Vector3.Lerp(smallScale, normalScale, Mathf.SmoothStep(0f, 1f, sshHeartStone.GetPercentage()));
                    if (sshHeartStone.IsDone())
                    {
                        SetStateToShrinking();
                    }
                    break;
                case HeartStoneState.Shrinking:
                    transform.localScale = Vector3.Lerp(normalScale, smallScale, Mathf.SmoothStep(0f, 1f, sshHeartStone.GetPercentage()));
                    if (sshHeartStone.IsDone())
                    {
                        SetStateToWaiting();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the state to WAITING.
    /// </summary>
    void SetStateToWaiting()
    {
        heartStoneState = HeartStoneState.Waiting;
        sshHeartStone = SmoothStepHelper.CreateWithDuration(waitDuration);
        // Snapping to smallScale makes each wait start from the small size, even if the shrink
        // ended short of it.
        transform.localScale = smallScale;
    }

    /// <summary>
    /// Sets the state to EXPANDING.
    /// </summary>
    void SetStateToExpanding()
    {
        heartStoneState = HeartStoneState.Expanding;
        sshHeartStone = SmoothStepHelper.CreateWithDuration(pulseDuration);

        // The beat sound plays only when the sprite is visible.
        if (spriteRenderer.isVisible)
        {
            VolumeManager.Global.PlaySoundEffect(beatSound);
        }
    }

    /// <summary>
    /// Sets the state to SHRINKING.
    /// </summary>
    void SetStateToShrinking()
    {
        heartStoneState = HeartStoneState.Shrinking;
        sshHeartStone = SmoothStepHelper.CreateWithDuration(pulseDuration);
    }
    #endregion
}
