/*
 * Bobs the object up and down by amount around its starting local position, easing one way for
 * each duration and then reversing. The rest position is taken in Start, and OnDisable puts it
 * back only after Start has run.
 */
using UnityEngine;

/// <summary>
/// Raises and lowers a creature's shoulders a little, like breathing. Hero turns it off when it
/// dies.
/// </summary>
public class CreatureShoulders : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public bool movingUp;
    public float duration = 1f;
    public float amount = 0.02f;
    public Vector3 origLocalPosition;
    public bool hasStarted;

    public void Start()
    {
        origLocalPosition = transform.localPosition;
        hasStarted = true;
        BeginMoving();
    }

    public void BeginMoving()
    {
        ssh = SmoothStepHelper.CreateWithDuration(duration);
    }

    public void OnDisable()
    {
        // Before Start has run, origLocalPosition is still zero, and restoring it would move the
        // object to its parent's origin.
        if (hasStarted)
        {
            transform.localPosition = origLocalPosition;
        }
    }

    public void LateUpdate()
    {
        float percentage = ssh.GetPercentage();
        float y = movingUp ? Mathf.SmoothStep(0f, amount, percentage) : Mathf.SmoothStep(amount, 0f, percentage);
        transform.localPosition = origLocalPosition + new Vector3(0f, y, 0f);
        if (ssh.IsDone())
        {
            movingUp = !movingUp;
            BeginMoving();
        }
    }
}
