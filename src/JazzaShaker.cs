using UnityEngine;

/// <summary>
/// Shakes the Jazza's sprites for a moment when one of its body parts is hit, dying down to its
/// resting place.
/// </summary>
public class JazzaShaker : MonoBehaviour
{
    public float duration = 0.3f;
    public float amount = 0.15f;
    public SmoothStepHelper ssh;
    public bool isShaking;
    public Vector3 origLocalPosition;

    public void Awake()
    {
        origLocalPosition = transform.localPosition;
    }

    public void BeginShaking()
    {
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        isShaking = true;
    }

    public void Update()
    {
        if (!isShaking)
        {
            return;
        }
        float range = Mathf.Lerp(amount, 0f, ssh.GetPercentage());
        transform.localPosition = origLocalPosition + new Vector3(Random.Range(-range, range), Random.Range(-range, range), 0f);
        if (ssh.IsDone())
        {
            transform.localPosition = origLocalPosition;
            isShaking = false;
        }
    }
}
