using UnityEngine;

/// <summary>
/// Turns a character to face right (positive x scale) or left (negative) with an eased flip of
/// its x scale. The component is enabled while a flip runs and disables itself when it ends.
/// </summary>
public class ObjectIsFlipping : MonoBehaviour
{
    public static float monsterDuration = 0.2f;

    public bool flippingToPositive;
    public SmoothStepHelper ssh;
    public float scaleSize;
    public float fromScaleX;
    public bool isFlipping;

    public void FlipToPositive()
    {
        BeginFlip(true);
    }

    public void FlipToNegative()
    {
        BeginFlip(false);
    }

    public void FlipTowardsX(float x)
    {
        if (x >= transform.position.x)
        {
            FlipToPositive();
        }
        else
        {
            FlipToNegative();
        }
    }

    void BeginFlip(bool toPositive)
    {
        Vector3 localScale = transform.localScale;
        if (!isFlipping)
        {
            scaleSize = Mathf.Abs(localScale.x);
        }
        flippingToPositive = toPositive;

        // Already facing that way and at rest: nothing to turn.
        if (!isFlipping && (localScale.x >= 0f) == toPositive)
        {
            enabled = false;
            return;
        }

        fromScaleX = localScale.x;
        ssh = SmoothStepHelper.CreateWithDuration(monsterDuration);
        isFlipping = true;
        enabled = true;
    }

    public void Update()
    {
        if (!isFlipping)
        {
            enabled = false;
            return;
        }
        Vector3 localScale = transform.localScale;
        localScale.x = Mathf.SmoothStep(fromScaleX, flippingToPositive ? scaleSize : -scaleSize, ssh.GetPercentage());
        transform.localScale = localScale;
        if (ssh.IsDone())
        {
            isFlipping = false;
            enabled = false;
        }
    }
}
