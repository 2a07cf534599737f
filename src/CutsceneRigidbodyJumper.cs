using UnityEngine;

/// <summary>
/// Makes the character speaking in a cutscene hop now and then: SetRigidbody picks the body, which
/// hops each time the interval has passed while it is at rest; SetRigidbody(null) stops it.
/// </summary>
public class CutsceneRigidbodyJumper : MonoBehaviour
{
    public Rigidbody2D rb;
    public float interval = 0.6f;
    public float nextJumpTime;

    public void SetRigidbody(Rigidbody2D newRigidbody)
    {
        rb = newRigidbody;
        nextJumpTime = Time.time + interval;
    }

    public void Update()
    {
        if (rb == null || Time.time < nextJumpTime)
        {
            return;
        }
        if (Mathf.Abs(rb.velocity.y) < 0.01f)
        {
            rb.AddForce(new Vector2(0f, Random.Range(100f, 110f)));
        }
        nextJumpTime = Time.time + interval;
    }
}
