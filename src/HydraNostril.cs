using UnityEngine;

/// <summary>
/// A Hydra nostril that snorts short sprays now and then through its ParticleSystem. Hydra
/// cancels it and turns the emission off when the Hydra dies.
/// </summary>
public class HydraNostril : MonoBehaviour
{
    public ParticleSystem spray;

    public void Start()
    {
        spray = GetComponent<ParticleSystem>();
        spray.enableEmission = false;
        Invoke("StartSpraying", Random.Range(1f, 3f));
    }

    public void StartSpraying()
    {
        spray.enableEmission = true;
        Invoke("StopSpraying", Random.Range(0.3f, 0.6f));
    }

    public void StopSpraying()
    {
        spray.enableEmission = false;
        Invoke("StartSpraying", Random.Range(2f, 4f));
    }
}
