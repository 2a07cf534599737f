/*
 * Each frame, unless the archer is stunned, turns the left shoulder to face the hero and then
 * corrects it by -90 degrees about y.
 */
using UnityEngine;

public class ArcherIsAimingAtHero : MonoBehaviour
{
	public void Update()
	{
		if (this.archer.monster.monsterIsStunned.isStunned)
		{
			return;
		}
		this.archer.leftShoulder.transform.LookAt(this.archer.hero.transform);
		this.archer.leftShoulder.transform.Rotate(0f, -90f, 0f);
	}

	public Archer archer;
}
