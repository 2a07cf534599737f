using UnityEngine;

public class SoulGroupSoul : MonoBehaviour
{
    // Where the soul sits in its group; SoulGroup puts it back here.
    public Vector3 origLocalPosition;

    public void Awake()
    {
        origLocalPosition = transform.localPosition;
    }
}
