/*
 * Pushes coins and small keys back into the room from a trigger at its edge. A "right" wall pushes
 * left and up, any other value right and up. The force is added on entry and on every physics step
 * of overlap, so it keeps building while the object stays.
 */
using UnityEngine;

public class InvisibleCoinWall : MonoBehaviour
{
    public string sideOfRoom;

    public void OnTriggerEnter2D(Collider2D coll)
    {
        PushCoin(coll);
    }

    public void OnTriggerStay2D(Collider2D coll)
    {
        PushCoin(coll);
    }

    public void PushCoin(Collider2D coll)
    {
        Rigidbody2D r2 = null;

        // Coin and key colliders sit on a child, so their Rigidbody2D is taken from the parent;
        // other objects use their own.
        if (coll.gameObject.GetComponent<CoinTriggerHandler>() != null || (coll.transform.parent != null && coll.transform.parent.gameObject.CompareTag("SmallKey")))
        {
            r2 = coll.transform.parent.GetComponent<Rigidbody2D>();
        }
        else
        {
            r2 = coll.transform.GetComponent<Rigidbody2D>();
        }

        if (r2 != null)
        {
            if (sideOfRoom == "right")
            {
                r2.AddForce(new Vector2(-6, 2), ForceMode2D.Force);
            }
            else
            {
                r2.AddForce(new Vector2(6, 2), ForceMode2D.Force);
            }
        }
    }
}
