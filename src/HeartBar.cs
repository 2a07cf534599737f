using UnityEngine;

/// <summary>
/// The hero's heart bar on the HUD (Hero.heartBar). Declares no behaviour of its own; nothing in
/// the game calls it.
/// </summary>
public class HeartBar : MonoBehaviour
{

}
