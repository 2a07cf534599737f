using UnityEngine;

/// <summary>
/// Item-name display held by the UI (MyUI.itemNames). Declares no behaviour of its own; nothing
/// in the game calls it.
/// </summary>
public class ItemNames : MonoBehaviour
{

}
