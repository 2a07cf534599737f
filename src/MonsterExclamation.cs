/*
 * Pops an exclamation mark in and out: it grows from zero to its authored scale over 0.1 s, waits
 * 0.5 s, then fades its sprite alpha to zero over 0.15 s and destroys itself. The component
 * disables itself during the wait, so Update does no work, and the pending FadeOut invoke
 * re-enables it in the Fading state.
 */
using UnityEngine;

public class MonsterExclamation : MonoBehaviour
{
    public void Awake()
    {
        state = MonsterExclamationState.Zooming;
        // The authored scale is saved before it is zeroed, because it is the zoom's target.
        origLocalScale = transform.localScale;
        transform.localScale = Vector3.zero;
        zoomSSH = SmoothStepHelper.CreateWithDuration(0.1f);
    }

    public void Update()
    {
        switch (state)
        {
            case MonsterExclamationState.Zooming:
                transform.localScale = Vector3.Slerp(Vector3.zero, origLocalScale, zoomSSH.GetPercentage());

                if (Time.time >= zoomSSH.endTime)
                {
                    Invoke("FadeOut", 0.5f);
                    enabled = false;
                }
                break;
            case MonsterExclamationState.Fading:
                Color col = thisSpriteRenderer.color;
                // Applying SmoothStep on top of the helper's percentage eases the fade at both
                // ends.
                col.a = Mathf.SmoothStep(1.0f, 0.0f, fadeSSH.GetPercentage());
                thisSpriteRenderer.color = col;

                if (Time.time >= fadeSSH.endTime)
                    Destroy(gameObject);
                break;
        }
    }

    public void FadeOut()
    {
        state = MonsterExclamationState.Fading;
        fadeSSH = SmoothStepHelper.CreateWithDuration(0.15f);
        enabled = true;
    }

    public MonsterExclamationState state;
    public SmoothStepHelper zoomSSH = null;
    public SmoothStepHelper fadeSSH = null;
    public Vector3 origLocalScale;
    public Monster monster = null;
    public SpriteRenderer thisSpriteRenderer = null;
}
