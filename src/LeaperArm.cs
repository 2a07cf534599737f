/*
 * Swings a leaper arm between two rotations, easing each pass with a smooth step and reversing
 * ends whenever the timer finishes. Start builds idle and angry pairs, mirrored for the left arm
 * so the arms swing in opposite phase. Leaper, or damage seen in Update, switches the arm to the
 * angry pair.
 */
using UnityEngine;

public class LeaperArm : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public float duration;
    public float fastDuration;
    public Quaternion qA;
    public Quaternion qB;
    public Leaper leaper;
    public Quaternion qAIdle;
    public Quaternion qBIdle;
    public Quaternion qAAngry;
    public Quaternion qBAngry;
    public bool isAngry;

    public void Start()
    {
        // Setting only the z Euler angle and reading back localRotation keeps the x and y tilt;
        // angry uses 145 and 60, idle uses 35 and -35.
        Vector3 eulerAngles = transform.localEulerAngles;
        eulerAngles.z = 145;
        transform.localEulerAngles = eulerAngles;
        qAAngry = transform.localRotation;

        eulerAngles = transform.localEulerAngles;
        eulerAngles.z = 60;
        transform.localEulerAngles = eulerAngles;
        qBAngry = transform.localRotation;

        eulerAngles = transform.localEulerAngles;
        eulerAngles.z = 35;
        transform.localEulerAngles = eulerAngles;
        qAIdle = transform.localRotation;

        eulerAngles = transform.localEulerAngles;
        eulerAngles.z = -35;
        transform.localEulerAngles = eulerAngles;
        qBIdle = transform.localRotation;

        qA = qAIdle;
        qB = qBIdle;

        // After swapping, the extra flip starts the left arm at -35 heading to 35, while the right
        // arm goes from 35 to -35.
        if (name == "LeftArm")
        {
            Quaternion swap = qAAngry;
            qAAngry = qBAngry;
            qBAngry = swap;

            swap = qAIdle;
            qAIdle = qBIdle;
            qBIdle = swap;

            SwitchQuaternions();
        }
        else
        {
            ssh = SmoothStepHelper.CreateWithDuration(duration);
        }
    }

    /// <summary>
    /// The timer keeps running, so the arm jumps onto the idle path mid-swing.
    /// </summary>
    public void InitIdle()
    {
        isAngry = false;
        qA = qAIdle;
        qB = qBIdle;
    }

    public void SwitchQuaternions()
    {
        // Angry passes last fastDuration scaled by attackSpeed, idle passes last duration.
        ssh = SmoothStepHelper.CreateWithDuration(isAngry ? fastDuration * leaper.attackSpeed : duration);
        Quaternion a = Quaternion.identity, b = Quaternion.identity;
        a = qB;
        b = qA;
        qA = a;
        qB = b;
    }

    public void BecomeAngry()
    {
        isAngry = true;
        qA = qAAngry;
        qB = qBAngry;
    }

    public void Update()
    {
        if (leaper.monster.monsterIsStunned.isStunned)
        {
            return;
        }

        if (!isAngry && (leaper.monster.health < leaper.monster.maxHealth))
        {
            BecomeAngry();
        }

        transform.localRotation = Quaternion.Lerp(qA, qB, Mathf.SmoothStep(0f, 1f, ssh.GetPercentage()));

        if (ssh.IsDone())
        {
            SwitchQuaternions();
        }
    }
}
