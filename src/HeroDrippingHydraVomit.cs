using UnityEngine;

/// <summary>
/// Vomit dripping off a hero or monster after Hydra vomit or cesspool water hits it.
/// StartDripping (re)starts the drips, which stop by themselves after dripDuration.
/// </summary>
public class HeroDrippingHydraVomit : MonoBehaviour
{
    public ParticleSystem drips;
    public float dripDuration = 3f;

    public void StartDripping()
    {
        if (drips == null)
        {
            drips = GetComponent<ParticleSystem>();
        }
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        CancelInvoke("StopDripping");
        drips.enableEmission = true;
        Invoke("StopDripping", dripDuration);
    }

    public void StopDripping()
    {
        drips.enableEmission = false;
    }
}
