using UnityEngine;

/// <summary>
/// The "OnFire" child of a gib. Engulf sets the gib alight when its monster died burning; the
/// flames then die down. Monster tints the burnt limb with charredColor.
/// </summary>
public class GibOnFire : MonoBehaviour
{
    public static Color charredColor = new Color(0.25f, 0.2f, 0.18f);

    public ParticleSystem ps;
    public SmoothStepHelper ssh;
    public float burnDuration = 3f;
    public float maxEmissionRate = 60f;
    public bool isBurning;

    public void Engulf()
    {
        if (ps == null)
        {
            ps = GetComponent<ParticleSystem>();
        }
        gameObject.SetActive(true);
        ps.enableEmission = true;
        ps.emissionRate = maxEmissionRate;
        ssh = SmoothStepHelper.CreateWithDuration(burnDuration);
        isBurning = true;
        enabled = true;
    }

    public void Update()
    {
        if (!isBurning)
        {
            return;
        }
        ps.emissionRate = Mathf.SmoothStep(maxEmissionRate, 0f, ssh.GetPercentage());
        if (ssh.IsDone())
        {
            ps.enableEmission = false;
            isBurning = false;
            enabled = false;
        }
    }
}
