/*
 * Flies the object toward target at a speed that grows by acceleration each second, and destroys
 * it on arrival or once the target is gone.
 */
using UnityEngine;

public class SoulForOldMan : MonoBehaviour
{
    public GameObject target;
    public float speed = 4f;
    public float acceleration = 10f;

    public void Update()
    {
        if (target == null)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        speed += acceleration * Time.deltaTime;
        if (Vector3.Distance(transform.position, target.transform.position) < 0.01f)
        {
            Destroy(gameObject);
        }
    }
}
