/*
 * Keeps a short-lived "controller just connected" flag reachable through a static Global instance.
 * SetTrue raises the flag, enables the component and starts a 0.5-second timer. LateUpdate clears
 * the flag and disables the component once the timer is done, so the flag stays up for about half
 * a second rather than a single frame.
 */
using UnityEngine;

public class ControllerWasConnectedThisFrame : MonoBehaviour
{
    private void Awake()
    {
        ControllerWasConnectedThisFrame.Global = this;
        // Starts disabled so LateUpdate does no work until SetTrue is called.
        base.enabled = false;
    }

    public void SetTrue()
    {
        this.isTrue = true;
        base.enabled = true;
        this.timer.SetNewDuration(0.5f);
    }

    private void LateUpdate()
    {
        if (this.timer.IsDone)
        {
            this.isTrue = false;
            base.enabled = false;
        }
    }

    public static ControllerWasConnectedThisFrame Global;

    public bool isTrue;

    public Timer timer = new Timer();
}
