/*
 * While enabled, makes a neck bob as if talking. The z angle alternates between a small random
 * tilt and zero, switching every 0.08 to 0.12 seconds through Invoke, and LookUp and LookDown each
 * schedule the other. Any CreatureNeck on the neck is turned off for the duration and turned back
 * on when this component is disabled. The neck is then left at z = 0.
 */
using UnityEngine;

public class TalkingPoint : MonoBehaviour
{
    public AudioSource vocalSource;
    public GameObject neck;
    public GameObject character;
    public GameObject lookAtTarget;

    public void OnEnable()
    {
        // Clears any pending LookUp or LookDown first, so enabling again does not start a second
        // alternating chain alongside the first.
        CancelInvoke ();

        if (neck != null)
        {
            if (neck.GetComponent<CreatureNeck> () != null)
            {
                // CreatureNeck stays off while this component sets the neck angle, and OnDisable
                // turns it back on.
                neck.GetComponent<CreatureNeck>().enabled = false;
            }

            LookUp ();
        }
    }

    public void OnDisable()
    {
        CancelInvoke ();

        if (neck != null)
        {
            // Settles the neck at z = 0 so it does not stay frozen mid-tilt once the bobbing
            // stops.
            Vector3 copy = neck.transform.localEulerAngles;
            copy.z = 0;
            neck.transform.localEulerAngles = copy;

            if (neck.GetComponent<CreatureNeck> () != null)
            {
                neck.GetComponent<CreatureNeck>().enabled = true;
            }
        }
    }

    public void LookUp()
    {
        if (neck != null)
        {
            Vector3 copy = neck.transform.localEulerAngles;
            // Tilts to a random z angle between 3 and 6 degrees. Only z is replaced, so x and y
            // keep their values.
            copy.z = Random.Range (6f, 3f);
            neck.transform.localEulerAngles = copy;

            // Each half-step lasts a random 0.08 to 0.12 seconds. LookDown then schedules LookUp
            // again, so the loop runs until CancelInvoke in OnDisable.
            Invoke ("LookDown", Random.Range (0.08f, 0.12f));
        }
    }

    public void LookDown()
    {
        if (neck != null)
        {
            Vector3 copy = neck.transform.localEulerAngles;
            copy.z = 0;
            neck.transform.localEulerAngles = copy;

            Invoke ("LookUp", Random.Range (0.08f, 0.12f));
        }
    }
}
