using UnityEngine;

public class Bat : MonoBehaviour
{
    // Monster plays this at the bat's position when it is hit and has no hit sound of its own.
    public AudioClip squeal;
}
