/*
 * A homing projectile that spins at 720° per second while moving 8 units per second toward
 * targetTransform, and destroys itself once the target is gone. When it touches any trigger it
 * plays an explosion. It then gives every collider on the Monster layer within 1.1 times its own
 * radius 1–3 damage, an away-and-up push and a flinch, crediting the hero tagged Hero.
 */
using UnityEngine;
using InControl;

public class Fireball : MonoBehaviour
{
	public Transform targetTransform;
	public AudioClip explosionSound;
	public GameObject explosionPrefab;
	
	public void Update ()
	{
		if (targetTransform != null)
		{
			// The spin direction follows the target's side: positive, counterclockwise, when the
			// target is to the left.
			transform.Rotate(0, 0, (targetTransform.position.x < transform.position.x ? 360 : -360) * Time.deltaTime * 2);
			transform.position = Vector3.MoveTowards(transform.position, targetTransform.position, 8 * Time.deltaTime);
		}
		
		else
		{
			Destroy(gameObject);
		}
	}
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		AudioSource.PlayClipAtPoint(explosionSound, transform.position, 1.1f);
		
		Instantiate<GameObject>(explosionPrefab, transform.position, Quaternion.identity);
		
		LayerMask monstersLayer = LayerMask.NameToLayer("Monster");

		var coll2DArray = Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius * 1.1f, 1 << monstersLayer.value);
		if (coll2DArray.Length > 0)
		{
			Hero hero = GameObject.FindGameObjectWithTag("Hero").GetComponent<Hero>();
			foreach (Collider2D coll2D in coll2DArray)
			{
				// Example: a ball at x = 2 and a monster at x = 5 give a force of (200, 200),
				// pushing right and up; a monster to the left gets (-200, 200).
				Vector2 forceVector = new Vector2(transform.position.x < coll2D.transform.position.x ? 200 : -200, 200);
				
				// The int overload excludes 4, so the damage is 1, 2 or 3.
				int damage = Random.Range(1, 4);
				coll2D.GetComponent<Monster>().DealDamage(damage, DamageImpactType.Ranged, gameObject, false, hero);
				coll2D.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(forceVector, new Vector2(transform.position.x, transform.position.y));
				coll2D.gameObject.AddComponent<MonsterIsFlinching>();
			}
		}
		
		Destroy(gameObject);
	}
}
