using UnityEngine;

public class WallBlock : MonoBehaviour
{
    // Entries 1 to 4 are the up, right, down and left edge colliders; RoomCreator enables each
    // one whose side has a neighbouring wall block.
    public BoxCollider2D[] boxColliders;
}
