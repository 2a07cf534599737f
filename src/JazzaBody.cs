using UnityEngine;

/// <summary>
/// The Jazza's body (Jazza.body); swapper orbs are parented to it so they ride along with the boss.
/// </summary>
public class JazzaBody : MonoBehaviour
{
}
