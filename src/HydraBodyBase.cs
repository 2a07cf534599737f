using UnityEngine;

/// <summary>
/// The slimy base of a Hydra body, bobbing up and down in the cesspool. Hydra cancels and
/// disables it when the Hydra dies.
/// </summary>
public class HydraBodyBase : MonoBehaviour
{
    public float amount = 0.15f;
    public float duration = 1.5f;
    public bool rising;
    public SmoothStepHelper ssh;
    public Vector3 origLocalPosition;

    public void Awake()
    {
        origLocalPosition = transform.localPosition;
        rising = Random.Range(0, 2) == 0;
        SwitchDirection();
    }

    public void SwitchDirection()
    {
        rising = !rising;
        ssh = SmoothStepHelper.CreateWithDuration(duration);
        Invoke("SwitchDirection", duration);
    }

    public void Update()
    {
        float y = rising ? Mathf.SmoothStep(0f, amount, ssh.GetPercentage()) : Mathf.SmoothStep(amount, 0f, ssh.GetPercentage());
        transform.localPosition = origLocalPosition + new Vector3(0f, y, 0f);
    }
}
