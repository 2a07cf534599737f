/*
 * Shakes this object's local X and Y randomly for half a second after Shake is called, with the
 * range easing from 0.2 to zero, then Update disables the component.
 */
using UnityEngine;

public class LocalCoopSetupCameraShaker : MonoBehaviour 
{
    public SmoothStepHelper ssh;

    public void Shake () 
    {
        ssh = SmoothStepHelper.CreateWithDuration (0.5f);
        enabled = true;
    }

    void Update ()
    {
        float cameraShakeMaxSize = Mathf.SmoothStep (0.2f, 0f, ssh.GetPercentage ());
        // X is doubled, so at the start it can reach ±0.4 while Y stays within ±0.2.
        float shakeX = Random.Range (-cameraShakeMaxSize, cameraShakeMaxSize) * 2f;
        float shakeX2 = Random.Range (-cameraShakeMaxSize, cameraShakeMaxSize);
        var newPosition = transform.localPosition;
        newPosition.x = shakeX;
        newPosition.y = shakeX2;

        transform.localPosition = newPosition;

        if (ssh.IsDone ())
        {
            enabled = false;
        }
    }
}
