/*
 * Animates a set of button sprites out of, and back into, a controller object depending on how
 * close the hero is. Init records each button's starting world position and scale, then collapses
 * every button onto the controller at zero scale. Update switches to enlarging when the hero comes
 * within 1 unit and to shrinking when the hero moves away, each switch starting a new smoothstep
 * timer. A sound plays and the timer is 0.35 s only when the hero is within 9 units and the
 * position is in the hero's view; otherwise the switch takes 0.01 s in silence.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerButtons : MonoBehaviour
{
    public void Init(Hero newHero)
    {
        // The recorded lists are filled by index in step with buttons, so they must start empty
        // for originalScales[i] and originalPositions[i] to belong to buttons[i].
        for (int i = 0; i < this.buttons.Count; i++)
        {
            SpriteRenderer spriteRenderer = this.buttons[i];
            this.originalPositions.Add(spriteRenderer.transform.position);
            this.originalScales.Add(spriteRenderer.transform.localScale);
            spriteRenderer.transform.position = this.controller.transform.position;
            spriteRenderer.transform.localScale = Vector3.zero;
        }
        this.hero = newHero;
        // Enabled last because Update reads this.hero and the recorded lists set above.
        base.GetComponent<ControllerButtons>().enabled = true;
    }

    public void Update()
    {
        float num = Vector3.Distance(this.controller.transform.position, this.hero.transform.position);
        // Within 1 unit the buttons open, beyond it they close; e.g. at distance 0.8 they enlarge,
        // at 1.5 they shrink.
        bool flag = num <= 1f;
        bool flag2 = num <= 9f && this.hero.IsInViewFromPosition(base.transform.position);
        float duration = (!flag2) ? 0.01f : 0.35f;
        // Each branch fires only on a change of direction, so the timer is not restarted every
        // frame while the state holds.
        if (!this.enlarging && flag)
        {
            this.ssh = SmoothStepHelper.CreateWithDuration(duration);
            this.enlarging = true;
            this.shrinking = false;
            if (flag2)
            {
                // Pitch 1 for opening and 0.9 for closing gives the two directions slightly
                // different sounds.
                base.GetComponent<AudioSource>().pitch = 1f;
                this.hero.ui.vm.PlaySoundEffect(base.GetComponent<AudioSource>());
            }
        }
        else if (!flag && !this.shrinking)
        {
            this.ssh = SmoothStepHelper.CreateWithDuration(duration);
            this.enlarging = false;
            this.shrinking = true;
            if (flag2)
            {
                base.GetComponent<AudioSource>().pitch = 0.9f;
                this.hero.ui.vm.PlaySoundEffect(base.GetComponent<AudioSource>());
            }
        }
        if (this.shrinking || this.enlarging)
        {
            float percentage = this.ssh.GetPercentage();
            // SmoothStep eases the linear timer percentage so the motion starts and ends slowly.
            float t = Mathf.SmoothStep(0f, 1f, percentage);
            for (int i = 0; i < this.buttons.Count; i++)
            {
                SpriteRenderer spriteRenderer = null;
                spriteRenderer = this.buttons[i];
                if (this.enlarging)
                {
                    // Scale and position are both blended from the collapsed state at the
                    // controller to the recorded originals, and the reverse when shrinking.
                    spriteRenderer.transform.localScale = Vector3.Lerp(Vector3.zero, this.originalScales[i], t);
                    spriteRenderer.transform.position = Vector3.Lerp(this.controller.transform.position, this.originalPositions[i], t);
                }
                else if (this.shrinking)
                {
                    spriteRenderer.transform.localScale = Vector3.Lerp(this.originalScales[i], Vector3.zero, t);
                    spriteRenderer.transform.position = Vector3.Lerp(this.originalPositions[i], this.controller.transform.position, t);
                }
            }
        }
    }

    public List<SpriteRenderer> buttons = new List<SpriteRenderer>();

    public List<Vector3> originalScales = new List<Vector3>();

    public List<Vector3> originalPositions = new List<Vector3>();

    public GameObject controller;

    public SmoothStepHelper ssh;

    public bool enlarging;

    public bool shrinking;

    public Hero hero;
}
