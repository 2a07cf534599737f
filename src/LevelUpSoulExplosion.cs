/*
 * Plays a burst around a hero: Execute places it on the hero, emits particles, slays every monster
 * collider inside its circle and pushes nearby bodies with twice the hero's base damage, then
 * LateUpdate keeps it on the hero until a five-second timer ends and it deactivates itself.
 * Execute must run first, since LateUpdate reads the hero and timer it sets.
 */
using UnityEngine;

public class LevelUpSoulExplosion : MonoBehaviour
{
	public void Execute(Hero newHero)
	{
		this.hero = newHero;
		base.transform.position = this.hero.transform.position;
		this.ssh = SmoothStepHelper.CreateWithDuration(5f);
		this.part1.gameObject.SetActive(true);
		this.part1.Emit(50);
		this.part2.Emit(50);
		this.part3.Emit(1);
		float radius = base.GetComponent<CircleCollider2D>().radius;
		Collider2D[] array = Physics2D.OverlapCircleAll(base.transform.position, radius, 256);
		for (int i = 0; i < array.Length; i++)
		{
			array[i].gameObject.GetComponent<Monster>().Slay(DamageImpactType.Explosion);
		}
		PrefabMaster.PushRigidbodiesFromExplosion(Physics2D.OverlapCircleAll(base.transform.position, radius, 4325888), base.gameObject, this.hero.baseDamage * 2, this.hero, true, false, false, -1);
	}

	public void LateUpdate()
	{
		base.transform.position = this.hero.transform.position;
		if (this.ssh.IsDone())
		{
			base.gameObject.SetActive(false);
		}
	}

	public ParticleSystem part1;

	public ParticleSystem part2;

	public ParticleSystem part3;

	public Hero hero;

	public SmoothStepHelper ssh;
}
