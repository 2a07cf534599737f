/*
 * Poses the hero for an item pickup, plays its effects and later restores the normal look.
 * DoGetPose sets fixed neck and arm angles, hides the equipped item, and starts the rays, gradient
 * and sunburst. It also enables this component so Update spins the sunburst. ReturnToNormal undoes
 * each of these and disables the component again.
 */
using UnityEngine;

public class HeroItemGet : MonoBehaviour
{
	public HeroItemGet()
	{
	}

	public Hero hero;
	public CreatureNeck neck;
	public GameObject rightArm;
	public GameObject leftArm;
	public AudioSource getSound;
	public ParticleSystem rays;
	public SpriteRenderer sunburst;
	public float sunburstRotatationSpeed;
	public SpriteRenderer circleGradient;

	public void DoGetPose()
	{
		// The neck component stays off while the fixed neck angle holds, and ReturnToNormal turns
		// it back on.
		this.neck.enabled = false;
		this.hero.inventory.equippedItem.gameObject.SetActive(false);
		Vector3 localEulerAngles = this.neck.transform.localEulerAngles;
		localEulerAngles.z = 9.24f;
		this.neck.transform.localEulerAngles = localEulerAngles;
		Vector3 localEulerAngles2 = this.rightArm.transform.localEulerAngles;
		localEulerAngles2.z = 190.7f;
		this.rightArm.transform.localEulerAngles = localEulerAngles2;
		Vector3 localEulerAngles3 = this.leftArm.transform.localEulerAngles;
		localEulerAngles3.z = 165.1f;
		this.leftArm.transform.localEulerAngles = localEulerAngles3;
		// Both arms get a y scale of 1, whatever it was before the pose.
		Vector3 localScale = this.rightArm.transform.localScale;
		localScale.y = 1f;
		this.rightArm.transform.localScale = localScale;
		Vector3 localScale2 = this.leftArm.transform.localScale;
		localScale2.y = 1f;
		this.leftArm.transform.localScale = localScale2;
		this.hero.ui.vm.PlaySoundEffect(this.getSound);
		this.rays.enableEmission = true;
		this.circleGradient.gameObject.SetActive(true);
		this.sunburst.gameObject.SetActive(true);
		base.GetComponent<HeroItemGet>().enabled = true;
	}

	public void Update()
	{
		this.sunburst.transform.Rotate(0f, 0f, this.sunburstRotatationSpeed * Time.deltaTime);
	}

	public void ReturnToNormal()
	{
		this.neck.enabled = true;
		this.hero.inventory.equippedItem.gameObject.SetActive(true);
		this.rays.enableEmission = false;
		// Clear removes particles already emitted, so the rays vanish at once instead of dying
		// out.
		this.rays.Clear();
		this.circleGradient.gameObject.SetActive(false);
		this.sunburst.gameObject.SetActive(false);
		base.GetComponent<HeroItemGet>().enabled = false;
	}
}
