/*
 * Holds references to a cold effect's gradient object and particle system.
 */
using UnityEngine;

public class RocketColdEffect : MonoBehaviour
{
    public GameObject circleGradient;

    public ParticleSystem particles;
}
