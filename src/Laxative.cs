/*
 * Holds two AudioSource references, for spawning and for throwing, with no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class Laxative : MonoBehaviour
{
    public AudioSource spawnSound;

    public AudioSource throwSound;
}
