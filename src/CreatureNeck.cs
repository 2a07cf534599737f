/*
 * Swings the neck's local rotation back and forth between identity and a 1.5-degree z tilt. Each
 * leg is eased over `duration` by a SmoothStepHelper, and the direction reverses when a leg ends.
 * Motion pauses while the creature flinches or the hero is in a conversation.
 */
using UnityEngine;

public class CreatureNeck : MonoBehaviour
{
    public SmoothStepHelper ssh;
    public bool movingUp;
    public float duration;
    public Quaternion q;
    public Creature creature;
    public Hero hero;

    public void Start()
    {
        // Captures the 1.5-degree tilt as the target q, then resets to identity so the swing
        // starts level.
        Vector3 angles = transform.localEulerAngles;
        angles.z = 1.5f;
        transform.localEulerAngles = angles;
        q = transform.localRotation;
        transform.localRotation = Quaternion.identity;
        BeginMoving();
    }

    public void BeginMoving()
    {
        ssh = SmoothStepHelper.CreateWithDuration(duration);
    }

    public void LateUpdate()
    {
        if (creature == null || !creature.isFlinching)
        {
            if (hero == null || hero.currentConversation == null)
            {
                float percentage = ssh.GetPercentage();

                if (movingUp)
                {
                    transform.localRotation = Quaternion.Lerp(Quaternion.identity, q, Mathf.SmoothStep(0, 1, percentage));
                }
                else
                {
                    transform.localRotation = Quaternion.Lerp(q, Quaternion.identity, Mathf.SmoothStep(0, 1, percentage));

                }
            }
        }
        // This check sits outside the pause, so the timer keeps cycling and direction keeps
        // flipping even while the neck is held still.
        if (ssh.IsDone())
        {
            movingUp = !movingUp;
            BeginMoving();
        }
    }
}
