/*
 * Each frame pins this object 45 pixels in from the right and bottom screen edges, keeping its own
 * z, makes sure its soul child is shown, and spins it about z.
 */
using UnityEngine;

public class TitleSoulRotator : MonoBehaviour
{
    public float speed;
    public GameObject soul;

    void Update()
    {
        Vector3 copy2 = new Vector3((float)Screen.width - 45, 45, 0);
        Vector3 converted = Camera.main.ScreenToWorldPoint(copy2);

        Vector3 copy = this.transform.position;

        copy.x = converted.x;
        copy.y = converted.y;

        this.transform.position = copy;

        if (soul.activeSelf == false)
        {
            soul.SetActive(true);
        }

        // speed is degrees per second, made frame-rate independent by deltaTime.
        this.transform.Rotate(0, 0, this.speed * Time.deltaTime);
    }
}
