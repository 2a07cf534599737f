using UnityEngine;

/// <summary>
/// Key-binding helper held by the hero (Hero.keybindHelper). Declares no behaviour of its own;
/// nothing in the game calls it.
/// </summary>
public class KeybindHelper : MonoBehaviour
{

}
