/*
 * A brief blast effect: it joins the current level and plays its sound, its circle's alpha eases
 * from 0.502 to 0 over 0.9 s, and the object is destroyed at 1 s, after the fade ends.
 */
using UnityEngine;
using InControl;

public class FireMageFlameBallExplosion : MonoBehaviour
{
	public SpriteRenderer circle;
	public SmoothStepHelper smoothStepHelper;
	
	// Use this for initialization
	public void Init(Hero newHero)
	{
		newHero.levelCreator.AddToCurrentLevel(gameObject);
		
		smoothStepHelper = SmoothStepHelper.CreateWithDuration(0.9f);
		
		Invoke("DestroyGameObject", 1f);
		
		newHero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
	}
	
	public void DestroyGameObject()
	{
		Destroy(gameObject);
	}
	
	public void Update()
	{
		Color tempColor = circle.color;
		tempColor.a = Mathf.SmoothStep(0.502f, 0f, smoothStepHelper.GetPercentage());
		circle.color = tempColor;
	}
}
