using UnityEngine;

/// <summary>
/// Holds the shared sound effects that many objects play through the VolumeManager (MyUI.soundHelper).
/// </summary>
public class SoundHelper : MonoBehaviour
{
    public AudioSource critSound;
    public AudioSource gibLandingSound;
    public AudioSource bloatGibLandingSound;
    public AudioSource bloatExplosionSound;
    public AudioSource coinHitBlockSound;
    public AudioSource soulSpawnSound;
}
