/*
 * Gib drives one physics piece of a gib burst. Start sets random pitch, centre of mass, inertia
 * and draw order, then pushes the piece upward. Collisions play a landing sound at most every 0.3
 * s. For 4 s after Start they also leave a blood splat on Block-tagged objects, at most every 0.25
 * s. After the object is disabled and enabled again, sounds stay muted for one second.
 */
using UnityEngine;

public class Gib : MonoBehaviour {
	
	/// <summary>
	/// Shared by every Gib and applied to each splat made against a block.
	/// </summary>
	public static Color wallSplatColor = new Color(0.18f, 0, 0, 0.9f);

	[Header("Components")]
	public Rigidbody2D thisRigidbody;
	public AudioSource thisAudioSource;
	public BloatGib bloatGib;
	
	public GibContainer gibContainer;
	public float stopBleedingAtTime;
	public PrefabMaster prefabMaster;
	public float timeLastSplatted;
	public GameObject centerPoint;

	public bool hasBeenDisabledBefore;
	public bool allowSoundEffects;
	public float timeSoundEffectLastPlayed;
	public Hero hero;
	public float inertiaToUse;
	public bool hasCollidedWithSomething;
	
	/// <summary>
	/// References set in the inspector are kept; lookups happen only when they are empty.
	/// </summary>
	void Awake() {
		if (thisRigidbody == null) {
			thisRigidbody = GetComponent<Rigidbody2D>();
		}
		if (thisAudioSource == null) {
			thisAudioSource = GetComponent<AudioSource>();
		}
	}

	public void Start () {
		hasCollidedWithSomething = false;
		thisAudioSource.pitch = Random.Range(0.7f, 0.9f);
		PolygonCollider2D polygonCollider = GetComponent<PolygonCollider2D>();
		BoxCollider2D boxCollider = GetComponent<BoxCollider2D>();
		if (polygonCollider != null && polygonCollider.enabled) {
			// With an enabled polygon collider, centerPoint sets the centre of mass, so
			// centerPoint must be assigned; otherwise the box collider's offset is used.
			thisRigidbody.centerOfMass = new Vector2(centerPoint.transform.localPosition.x, centerPoint.transform.localPosition.y);
		} else if (boxCollider != null) {
			thisRigidbody.centerOfMass = boxCollider.offset;
		}
		
		// Non-positive inertiaToUse falls back to 1.
		thisRigidbody.inertia = inertiaToUse > 0 ? inertiaToUse : 1;

		// gibContainer must be set before Start, since the hero is read from it.
		hero = gibContainer.hero;
		
		Decal decal = GetComponent<Decal>();
		if (decal != null) {
			decal.Init(hero.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>());
		}

		allowSoundEffects = true;
		// -10 makes the first splat check pass at once, since Time.time >= -9.75 is always true.
		timeLastSplatted = -10;
		stopBleedingAtTime = Time.time + 4;
		prefabMaster = hero.ui.prefabMaster;

		// Each gib takes the shared counter's value and then increments it, so one starting at 12
		// gets order 12 and the next gets 13; later gibs draw above earlier ones.
		GetComponent<SpriteRenderer>().sortingOrder = prefabMaster.gibLayers;
		prefabMaster.gibLayers++;
		thisAudioSource.volume = .75f;
		// The integer Range(0, 2) returns 0 or 1, so about half the gibs move to this layer.
		if (Random.Range(0, 2) == 0) {
			GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
		}
		
		// The y force is always between 100 and 200 and x is anywhere in ±100, so every gib starts
		// with an upward kick.
		thisRigidbody.AddForce(new Vector2(Random.Range(-100f, 100f), Random.Range(100f, 200f)));
	}
	
	/// <summary>
	/// Removes ParticleSystem components from this object and its children, including inactive
	/// ones, then mutes the audio.
	/// </summary>
	public void DestroyParticleSystems() {
		ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem p in particles) {
			Destroy(p.GetComponent<ParticleSystem>());
		}
		if (thisAudioSource != null) {
			thisAudioSource.volume = 0;
		}
	}
	
	public void OnDisable() {
		thisRigidbody.Sleep();
		hasBeenDisabledBefore = true;
		
		allowSoundEffects = false;
	}
	
	/// <summary>
	/// Only a re-enable schedules the one-second delay; on the first enable, Start turns sounds on.
	/// </summary>
	public void OnEnable() {
		if (hasBeenDisabledBefore) {
			Invoke("AllowSoundEffects", 1.0f);
		}
	}
	
	public void AllowSoundEffects() {
		allowSoundEffects = true;
	}

	public void OnCollisionEnter2D (Collision2D coll) {
		// Angular drag is set to 1 only on the first collision.
		if (!hasCollidedWithSomething) {
			thisRigidbody.angularDrag = 1;
			hasCollidedWithSomething = true;
		}
		
		if (allowSoundEffects && Time.time >= timeSoundEffectLastPlayed + 0.3f) {
			if (bloatGib && bloatGib.enabled) {
				hero.ui.vm.PlaySoundEffect(hero.ui.soundHelper.bloatGibLandingSound);
			} else {
				hero.ui.vm.PlaySoundEffect(hero.ui.soundHelper.gibLandingSound);
			}
			timeSoundEffectLastPlayed = Time.time;
		}

		if (Time.time <= stopBleedingAtTime && Time.time >= timeLastSplatted + .25f && centerPoint != null && coll.gameObject.CompareTag("Block") && coll.gameObject.name != "LockedBlock(Clone)") {
			// Contacts where both velocity components are below 0.1 leave no splat.
			if (Mathf.Abs(thisRigidbody.velocity.x) >= 0.1f || Mathf.Abs(thisRigidbody.velocity.y) >= 0.1f) {
				GameObject block = coll.gameObject;
				// CreateBloodSplat may return nothing, and then no splat is placed and the timer
				// does not restart.
				GameObject bloodSplat = prefabMaster.CreateBloodSplat(coll.contacts[0].point);
				if (bloodSplat) {
					
					SpriteRenderer bloodSplatSpriteRenderer = bloodSplat.GetComponent<SpriteRenderer>();
					bloodSplatSpriteRenderer.color = wallSplatColor;
					bloodSplatSpriteRenderer.sortingLayerName = "Ground";
					bloodSplatSpriteRenderer.sortingOrder = 3;
				
					Vector3 bloodSplatLocalEulerAngles = bloodSplat.transform.localEulerAngles;
					bloodSplatLocalEulerAngles.z = 0;
					bloodSplat.transform.localEulerAngles = bloodSplatLocalEulerAngles;
					
					// Example: an overall factor of 0.7, then y × 0.6 and x × 1.25, gives a
					// flattened, wide smear.
					bloodSplat.transform.localScale *= Random.Range(.6f, .8f);
					Vector3 bennyBloodScale = bloodSplat.transform.localScale;
					bennyBloodScale.y *= Random.Range(.55f, .65f);
					bennyBloodScale.x *= Random.Range(1.15f, 1.35f);
					bloodSplat.transform.localScale = bennyBloodScale;
					
					// Layer mask 1 limits the line cast from the gib centre to the block centre to
					// layer 0; if it hits, the splat moves to the hit point.
					RaycastHit2D hitInfo = Physics2D.Linecast(centerPoint.transform.position, block.transform.position, 1);
					if (hitInfo) {
						bloodSplat.transform.position = hitInfo.point;
					}

					float hitInfoPoint_x = Mathf.Abs(bloodSplat.transform.position.x - block.transform.position.x);
					float hitInfoPoint_y = Mathf.Abs(bloodSplat.transform.position.y - block.transform.position.y);
					// A splat farther from the block centre in x than in y is on a side face, so
					// it is turned 90 degrees.
					if (hitInfoPoint_x > hitInfoPoint_y) {
						Vector3 posi = bloodSplat.transform.localEulerAngles;
						posi.z = 90;
						bloodSplat.transform.localEulerAngles = posi;
					}
					
					Vector3 bloodSplatScale = bloodSplat.transform.localScale;
					// Random mirroring on each axis varies how the splats look.
					bloodSplatScale.x *= (Random.Range(0, 2) == 0) ? 1 : -1;
					bloodSplatScale.y *= (Random.Range(0, 2) == 0) ? 1 : -1;
					bloodSplat.transform.localScale = bloodSplatScale;
					
					timeLastSplatted = Time.time;
				}
			}
		}
	}
}
