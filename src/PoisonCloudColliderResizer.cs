/*
 * Shrink records the collider's current radius and starts a timer; each Update then eases the
 * radius to zero over duration seconds and stops when the timer ends.
 */
using UnityEngine;

/// <summary>
/// Shrinks the poison cloud's circle collider to nothing while the cloud dissipates.
/// </summary>
public class PoisonCloudColliderResizer : MonoBehaviour
{
    public CircleCollider2D circleCollider;
    public float duration = 2.5f;
    public float startRadius;
    public SmoothStepHelper ssh;
    public bool isShrinking;

    public void Shrink()
    {
        if (circleCollider == null)
        {
            circleCollider = GetComponent<CircleCollider2D>();
        }
        startRadius = circleCollider.radius;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        isShrinking = true;
    }

    public void Update()
    {
        if (isShrinking)
        {
            // Calling Shrink again restarts from whatever radius remains, not from the first one.
            circleCollider.radius = Mathf.SmoothStep(startRadius, 0f, ssh.GetPercentage());
            if (ssh.IsDone())
            {
                isShrinking = false;
            }
        }
    }
}
