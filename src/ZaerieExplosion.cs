/*
 * Plays a pooled explosion effect. Init plays the sound and emits 80 flame and 40 smoke particles,
 * then Update fades the gradient's alpha from 0.5 to 0 over 1.2 s. After 2 s the object returns to
 * its pool.
 */
using UnityEngine;

public class ZaerieExplosion : MonoBehaviour
{
	public SmoothStepHelper ssh;
	
	public SpriteRenderer gradient;
	
	public Hero hero;
	
	public ParticleSystem orangeExplosion;
	public ParticleSystem smoke;
	
	public AudioSource thisAudioSource;
	
	public void Init(Hero newHero)
	{
		hero = newHero;
		ssh = SmoothStepHelper.CreateWithDuration(1.2f);	
		
		Invoke ("DestroyThis", 2f);
		
		hero.ui.vm.PlaySoundEffect(thisAudioSource);
		
		orangeExplosion.Emit(80);
		smoke.Emit(40);
		
		enabled = true;
	}
	
	public void Update()
	{
		float percent = ssh.GetPercentage ();
		Color tempColor = gradient.color;
		tempColor.a = Mathf.SmoothStep(0.5f, 0f, percent);
		gradient.color = tempColor;
	}
	
	public void DestroyThis()
	{
		GetComponent<PooledObject>().AddToPool ();
	}
}
