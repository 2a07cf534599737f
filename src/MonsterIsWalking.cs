/*
 * Rocks a walking monster by switching its local z rotation between 1.4° and 358.6° every 0.15 s
 * through a self-rescheduling Tilt invoke. Enabling starts the cycle, and disabling cancels it and
 * levels z to 0.
 */
using UnityEngine;

public class MonsterIsWalking : MonoBehaviour
{
    public void Awake()
    {
        monster = GetComponent<Monster>();
    }

    public void OnEnable()
    {
        CancelInvoke();
        Tilt();
    }

    public void OnDisable()
    {
        CancelInvoke();
        Vector3 flagEulers = transform.localEulerAngles;
        flagEulers.z = 0f;
        transform.localEulerAngles = flagEulers;
    }

    public void Tilt()
    {
        if (gameObject.activeSelf)
        {
            bool isStunned = true;
            // isStunned ends up true only when the monster is not stunned, so the tilt pauses
            // during a stun while the 0.15 s rescheduling goes on.
            if (monster && monster.monsterIsStunned && monster.monsterIsStunned.isStunned)
                isStunned = false;
            if (isStunned)
            {
                // Euler z reads back in the 0–360 range, so a value above 340 is the 358.6° pose
                // and swaps to 1.4°; any other value goes to 358.6°.
                if (transform.localEulerAngles.z > 340.0f)
                {
                    Vector3 flagEulers = transform.localEulerAngles;
                    flagEulers.z = 1.4f;
                    transform.localEulerAngles = flagEulers;
                }
                else
                {
                    Vector3 flagEulers = transform.localEulerAngles;
                    flagEulers.z = 358.6f;
                    transform.localEulerAngles = flagEulers;
                }
            }    
            Invoke("Tilt", 0.15f);
        }
        else
            enabled = false;
    }

    public Monster monster = null;
}
