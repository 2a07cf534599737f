/*
 * FadeOut records the current volume and starts a timer; Update eases the volume to zero over
 * duration seconds, then stops playback and goes idle.
 */
using UnityEngine;

/// <summary>
/// Fades the poison cloud's hiss out while the cloud dissipates.
/// </summary>
public class PoisonCloudVolumeAdjuster : MonoBehaviour
{
    public AudioSource audioSource;
    public float duration = 2.5f;
    public float startVolume;
    public SmoothStepHelper ssh;
    public bool isFadingOut;

    public void FadeOut()
    {
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
        startVolume = audioSource.volume;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        isFadingOut = true;
    }

    public void Update()
    {
        if (isFadingOut)
        {
            audioSource.volume = Mathf.SmoothStep(startVolume, 0f, ssh.GetPercentage());
            if (ssh.IsDone())
            {
                // A source at zero volume keeps playing, so it is stopped; its volume stays zero
                // for any later Play.
                audioSource.Stop();
                isFadingOut = false;
            }
        }
    }
}
