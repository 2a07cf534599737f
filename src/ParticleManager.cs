/*
 * Holds shared particle systems, reachable through the static Global, which the most recently
 * awakened instance sets.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
	private void Awake()
	{
		ParticleManager.Global = this;
	}

	public static ParticleManager Global;

	[Header("Particle Systems")]
	public ParticleSystem smokePuffs;

	public ParticleSystem familyFriendlyHitSparks;
}
