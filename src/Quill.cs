/*
 * Moves this projectile toward the carrot object at 10 units per second and destroys it after 0.4
 * s. On its first trigger contact with a layer 8 object, it deals 2 ranged damage to that object's
 * Monster, knocks it up and away, and destroys itself.
 */
using UnityEngine;

public class Quill : MonoBehaviour
{	
	public GameObject carrot;
	public bool hasHitSomething;
	
	public void Start()
	{
		// Sets the maximum lifetime; a hit destroys the quill sooner, and the pending Invoke does
		// not run on a destroyed object.
		Invoke("DestroyQuill", 0.4f);
	}
	
	public void Update()
	{
		if (!hasHitSomething)
		{
			transform.position = Vector3.MoveTowards(transform.position, carrot.transform.position, 10 * Time.deltaTime);
		}
	}
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if (!hasHitSomething)
		{
			switch (coll.gameObject.layer)
			{
				case 8:
					// Set first because Destroy takes effect only at the end of the frame, so
					// another trigger in the same frame would otherwise hit again.
					hasHitSomething = true;
					
					Monster monster = coll.gameObject.GetComponent<Monster>();
					monster.DealDamage(2, DamageImpactType.Ranged, gameObject);
					
					float xForce = Random.Range(45f, 55f);
					// The sideways push points away from the quill: a monster to its left gets a
					// negative force of 45–55.
					if (monster.transform.localPosition.x < transform.position.x)
					{
						xForce = -xForce;
					}
					
					float yForce = Random.Range(70f, 80f);
					coll.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(xForce, yForce));
					
					DestroyQuill();
				break;
				default:
				break;
			}
		}
	}
	
	public void DestroyQuill()
	{
		Destroy(gameObject);		
	}
}
