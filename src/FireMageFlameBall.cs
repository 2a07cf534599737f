/*
 * A fire mage's projectile. After Init it glides at 7.5 units per second toward its carrot. The
 * first hero it touches makes it explode, scorch the ground, and pass its damage to
 * PrefabMaster.PushRigidbodiesFromExplosion for the colliders within 0.8 units. It then stops
 * moving and is destroyed 0.5 s after impact, or after 20 s if it never hits.
 */
using UnityEngine;
using InControl;

public class FireMageFlameBall : MonoBehaviour
{
	public GameObject carrot;
	public GameObject explosionPrefab;
	public bool hasHitSomething;
	public ParticleSystem particles;
	public FireMageFlameBallParticles fireMageFlameBallParticles;
	public int damage;
	public Hero hero;
	
	// Use this for initialization
	public void Init(Hero newHero)
	{
		hero = newHero;
		
		gameObject.SetActive(true);
		
		hero.levelCreator.AddToCurrentLevel(gameObject);
		
		Invoke("DestroyGameObject", 20f);
		
		hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
	}

	// Update is called once per frame
	public void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, carrot.transform.position, 7.5f * Time.deltaTime);
	}
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		ProcessTrigger(coll);
	}
	
	private void ProcessTrigger(Collider2D coll)
	{
		if (hasHitSomething == false && coll.gameObject.GetComponent<Hero>() != null)
		{
			// This is set before enabled = false below so that OnDisable sees the hit and keeps
			// the object alive; contacts after the first are ignored.
			hasHitSomething = true;
			
			GameObject newExplosionGO = Instantiate<GameObject>(explosionPrefab, transform.position, Quaternion.identity);
			FireMageFlameBallExplosion newExplosion = newExplosionGO.GetComponent<FireMageFlameBallExplosion>();
			newExplosion.Init(hero);
			
			Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, 0.8f, 5382656);

			hero.ui.prefabMaster.CreateScorchMark(transform.position);
			PrefabMaster.PushRigidbodiesFromExplosion(colliders, gameObject, damage, hero, false, false, false, -1);

			enabled = false;
			
			// The particle object is added to the level and stops emitting; its own component
			// removes it 0.6 s later.
			hero.levelCreator.AddToCurrentLevel(particles.gameObject);
			particles.enableEmission = false;
			
			fireMageFlameBallParticles.DestroyInAMoment();
			
			Invoke("DestroyGameObject", 0.5f);
		}
	}
	
	public void DestroyGameObject()
	{
		Destroy(gameObject);
	}
	
	/// <summary>
	/// When the hit itself disables the component, the object waits for the delayed destroy; being
	/// deactivated, or disabled before any hit, destroys it at once.
	/// </summary>
	public void OnDisable()
	{
		if (hasHitSomething && gameObject.activeInHierarchy)
		{
			return;
		}
		DestroyGameObject();
	}
}
