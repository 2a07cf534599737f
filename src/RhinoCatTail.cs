/*
 * Swings the parent transform between two fixed z rotations on an eased curve, and reverses
 * direction when each timed leg ends. The swing pauses while the sprite is off screen. When the
 * sprite is visible again, the swing resumes only if the grandparent has no RhinoCatBoss component
 * or its boss is alive.
 */
using UnityEngine;

public class RhinoCatTail : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public float duration;
    public bool movingUp;
    public Quaternion qUp;
    public Quaternion qDown;

    public void Start()
    {
        // Writing each euler z and reading back localRotation turns the angles 24.38 (down) and
        // -17.7 (up) into quaternions for Lerp. The parent is left at the up pose afterwards.
        Vector3 localEulerAngles = base.transform.parent.localEulerAngles;
        localEulerAngles.z = 24.38f;
        base.transform.parent.localEulerAngles = localEulerAngles;
        qDown = base.transform.parent.localRotation;
        Vector3 localEulerAngles2 = base.transform.parent.localEulerAngles;
        localEulerAngles2.z = -17.7f;
        base.transform.parent.localEulerAngles = localEulerAngles2;
        qUp = base.transform.parent.localRotation;
        ChangeDirection();
        if (!GetComponent<SpriteRenderer>().isVisible)
        {
            GetComponent<RhinoCatTail>().enabled = false;
        }
    }

    public void ChangeDirection()
    {
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        // movingUp starts false, so the first leg swings from qDown to qUp.
        movingUp = !movingUp;
    }

    public void Update()
    {
        if (movingUp)
        {
            // Smoothing t before the Lerp slows the swing at both ends of each leg.
            base.transform.parent.localRotation = Quaternion.Lerp(qDown, qUp, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));
        }
        else
        {
            base.transform.parent.localRotation = Quaternion.Lerp(qUp, qDown, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));
        }
        if (ssh.IsDone())
        {
            ChangeDirection();
        }
    }

    public void OnBecameInvisible()
    {
        GetComponent<RhinoCatTail>().enabled = false;
    }

    public void OnBecameVisible()
    {
        // Looks two levels up the hierarchy for the boss component.
        RhinoCatBoss component = base.transform.parent.parent.GetComponent<RhinoCatBoss>();
        if (component == null || component.isAlive)
        {
            GetComponent<RhinoCatTail>().enabled = true;
        }
    }
}
