/*
 * One-shot ring effect lasting 1.2 seconds. Start starts the timer and plays the attached
 * AudioSource through the hero's volume manager. Update grows and fades two circles along eased
 * curves and destroys the object once the timer is done.
 */
using UnityEngine;

public class SoulDoorExplosion : MonoBehaviour 
{
    #region PUBLIC_VARS
    public SpriteRenderer circleA;
    public SpriteRenderer circleB;
    public SmoothStepHelper ssh;
    #endregion
	
	#region METHODS  
    public void Start()
    {
        ssh = SmoothStepHelper.CreateWithDuration(1.2f);
        Hero.GetHero().ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
    }

    public void Update()
    {
        float f = ssh.GetPercentage();

        // circle A
        float scale = Mathf.SmoothStep(0.4f, 1f, f);
        circleA.transform.localScale = new Vector3(scale, scale, 1f);
        Color c = circleA.color;
        // Alpha eases from 0.345 to 0 while the scale goes from 0.4 to 1, so at the timer's
        // midpoint both sit at their midpoints.
        c.a = Mathf.SmoothStep(0.345f, 0f, f);
        circleA.color = c;

        // circle B
        scale = Mathf.SmoothStep(0.1f, 0.25f, f);
        circleB.transform.localScale = new Vector3(scale, scale, 1f);
        Color c2 = circleB.color;
        c2.a = Mathf.SmoothStep(0.671f, 0f, f);
        circleB.color = c2;

        if (ssh.IsDone())
        {
            Destroy(gameObject);
        }
    }
    #endregion
}
