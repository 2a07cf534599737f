/*
 * Drives a chasing enemy whose physics and Update run only while it is on screen. Init draws a
 * random push force and sets health from shared stats scaled by hero count. Each unstunned frame
 * spins the hand saw and, while alive, rights the body, retargets the nearest visible living hero
 * in co-op, aims the arm and pushes the rigidbody toward the hero's last known position. After
 * death, a collision or the 3–4 s fuse triggers a single explosion that pushes nearby rigidbodies
 * and slays the monster.
 */
using UnityEngine;

public class Zaerie : MonoBehaviour
{
	public static string fontColor = "#9198aa";
	
	public Monster monster;
	
	public ZaerieHandSaw handSaw;

	public float handSawSpinSpeed;
	
	public GameObject rightArm;
	public GameObject bodyContainer;
	public SpriteRenderer bodyContainerSpriteRenderer;
	
	public Hero hero;
	
	public float forceSpeed;
	
	public ObjectIsFlipping flip;
	

	public float lastTimeHitHero;

	public AudioSource bounceSound;
	
	public ParticleSystem flame;
	
	public AudioSource deathSound;
	
	public GameObject explosionPrefab;
	
	public ParticleSystem healthSmoke;
	
	public Rigidbody2D thisRigidbody2D;
	
	public bool isDead;
	
	public bool hasMoved;
	
	public Vector3 heroLastKnownPosition;
		
	public bool canSeeHero;
	
	public void Init(Hero newHero)
	{
		lastTimeHitHero = -2f;
		gameObject.name = LanguageManager.GetString("Character_Zaerie");
		this.forceSpeed = UnityEngine.Random.Range(125f, 175f);
		this.hero = newHero;
		this.handSaw.hero = hero;
		
		MonsterStats monsterStats = hero.levelCreator.zaerieStats;
		monster.baseDamage = monsterStats.damage;
		// Health scales with the hero count; for example, 40 per hero with 2 heroes gives 80.
		monster.maxHealth = monsterStats.health * hero.ui.gameInfo.heroes.Count;
		monster.health = monster.maxHealth;
		
		thisRigidbody2D.inertia = 0.07f;
		
		gameObject.SetActive(true);
	}
	
	public void OnBecameVisible()
	{
		// Becoming visible restores physics and Update, turns off MonsterAlwaysFacesHero and
		// resets canSeeHero, so the next sighting exclaims again.
		thisRigidbody2D.isKinematic = false;
		canSeeHero = false;
		GetComponent<MonsterAlwaysFacesHero>().enabled = false;
		this.enabled = true;
	}
	
	public void OnBecameInvisible()
	{
		// Off screen, the body stops simulating and Update stops running.
		thisRigidbody2D.isKinematic = true;
		this.enabled = false;
	}
	
	public void Update()
	{
		// A stunned enemy neither spins its saw nor moves.
		if(monster.monsterIsStunned.isStunned){ return; }
		handSaw.transform.Rotate(new Vector3(0, 0, handSawSpinSpeed * Time.deltaTime));
		
		if(monster.isAlive)
		{	
			// Reset rotation
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, 200f * Time.deltaTime);
			
			if(hero.ui.gameInfo.heroes.Count > 1)
			{
				Hero aliveHero = null;
				float nearestHeroDist = 0f;
				for(int i = 0; i < hero.ui.gameInfo.heroes.Count; i++)
				{
					Hero nextHero = hero.ui.gameInfo.heroes[i];
					if(nextHero.isAlive && nextHero.IsInViewFromPosition(transform.position))
					{
						float dist = Vector2.Distance(nextHero.transform.position, transform.position);
						// A distance of 0 marks that no candidate has been found yet.
						if(nearestHeroDist == 0 || dist < nearestHeroDist)
						{
							aliveHero = nextHero;
							nearestHeroDist = dist;
						}
					}
				}
				
				if(aliveHero != null && hero != aliveHero)
				{
					hero = aliveHero;
					monster.hero = hero;
					handSaw.hero = hero;
				}
			}
			
			bool heroIsInView = hero.IsInViewFromPosition(transform.position);
			
			if(heroIsInView)
			{
				// The arm is aimed only when no flip is running or the flip is at least halfway
				// done.
				if(flip.enabled == false || flip.ssh.GetPercentage() >= 0.5f)
				{
					rightArm.transform.LookAt(hero.transform.position);
					
					// LookAt tilts the arm around x and y; these lines turn that into a z-only
					// rotation, mirrored by the sign of localScale.x.
					if(transform.localScale.x >= 0)
					{
						rightArm.transform.localEulerAngles = new Vector3(0, 0, (rightArm.transform.localEulerAngles.x - rightArm.transform.localEulerAngles.y) * -1);
					}else
					{
						rightArm.transform.localEulerAngles = new Vector3(0, 0, rightArm.transform.localEulerAngles.y - rightArm.transform.localEulerAngles.x);
					}
				}
			}
			
			float localForceSpeed = forceSpeed;
			if(monster.iciclesAreActive)
			{
				// Active icicles halve the push; for example, 150 becomes 75.
				localForceSpeed *= 0.5f;
			}			
			
			if(heroIsInView)
			{
				heroLastKnownPosition = hero.transform.position;
				// Exclaims only on the frame the hero comes into view.
				if(canSeeHero == false)
				{
					canSeeHero = true;
					monster.Exclaim();
				}
			}else 
			{
				// Go to last known position of hero
				if(hasMoved == false)
				{
					// Once hasMoved is set, this random point within one unit of the current spot
					// is kept, and later out-of-view frames keep steering toward it.
					hasMoved = true;
					heroLastKnownPosition = transform.position + (Vector3)new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
				}
			}
			
			if(!heroIsInView && canSeeHero)
			{
				canSeeHero = false;
			}
			
			// The normalized direction is multiplied by the force and by deltaTime, so the push
			// per second does not depend on frame rate.
			thisRigidbody2D.AddForce((heroLastKnownPosition - transform.position).normalized * localForceSpeed * Time.deltaTime);
		}
	}
	
	public void OnCollisionEnter2D(Collision2D coll)
	{		
		if(monster.isAlive)
		{
			if(bodyContainerSpriteRenderer.isVisible)
			{
				if(hero == null) { hero = Hero.GetHero(); }
				hero.ui.vm.PlaySoundEffect(bounceSound);
			}
		}else
		{
			// Any collision after death detonates at once.
			Explode();
		}
	}
	
	public void BeginExplosionCountdown()
	{
		// Sets a random 3–4 s fuse; if a collision comes first, CancelInvoke in Explode clears it.
		Invoke("Explode", UnityEngine.Random.Range(3f, 4f));
	}
	
	public void Explode()
	{
		// isDead makes the explosion happen only once, even if both the fuse and a collision call
		// it.
		if(isDead) { return; }
		isDead = true;
		CancelInvoke();
		// Collects colliders within radius 1 on the masked layers into the shared buffer; size
		// tells the push how many of its entries are valid.
		int size = Physics2D.OverlapCircleNonAlloc(transform.position, 1f, Game.Global.nonAllocColliders, 5382912);
		bool hasOnFire = monster.onFire != null ? true : false;
		PrefabMaster.PushRigidbodiesFromExplosion(Game.Global.nonAllocColliders, gameObject, monster.baseDamage, hero, false, monster.iciclesAreActive, hasOnFire, size);

		monster.Slay(DamageImpactType.Explosion);
	}
}
