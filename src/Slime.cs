using UnityEngine;

public class Slime : MonoBehaviour
{
    // Monster plays this at the slime's position when it is hit and has no hit sound of its own.
    public AudioClip deathSound;
}
