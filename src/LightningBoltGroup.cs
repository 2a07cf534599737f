/*
 * Builds a chain of lightning bolts under this group, starting at startPosition and heading toward
 * a carrot object. Each new bolt is placed at the previous bolt's middle point 0.01 seconds later.
 * The chain stops when a bolt's circle collider covers the carrot or when 12 bolts exist. A hit
 * leaves a scorch mark, pushes and damages bodies near the carrot, and has the conductor lower its
 * arms. In either case the group destroys itself 5.1 seconds later.
 */
using UnityEngine;

public class LightningBoltGroup : MonoBehaviour {

	public GameObject boltPrefab;
	public Vector3 startPosition;
	public GameObject carrot;

	public Conductor conductor;

	public int boltsCreated;

	public Vector3 nextSpawnPosition;

	public AudioSource lightningAudioSource;

	public int damage;
	public Hero hero;

	public void Init (Hero newHero) {
		this.hero = newHero;
		this.boltsCreated = 0;
		this.hero.ui.vm.PlaySoundEffect(GetComponent<AudioSource>());
	}

	public void LookAtCarrot () {
		// LookAt aims the group at the carrot. The resulting pitch is then moved onto z, and y is
		// set to 0 or 180 to match the conductor's facing, which keeps the rotation in the 2D
		// plane.
		transform.LookAt(this.carrot.transform.position);
		Vector3 angle = transform.localEulerAngles;
		angle.y = (this.conductor.transform.localScale.x < 0 ? 180 : 0);
		angle.z = -transform.localEulerAngles.x;
		angle.x = 0;
		transform.localEulerAngles = angle;
	}

	public void CreateBolts () {
		this.nextSpawnPosition = this.startPosition;
		CreateBolt();
	}

	public void CreateBolt () {
		LightningBolt bolt = ((GameObject)Instantiate(this.boltPrefab, this.nextSpawnPosition, transform.rotation)).GetComponent<LightningBolt>();
		this.boltsCreated ++;
		bolt.transform.parent = transform;
		bolt.transform.localEulerAngles = Vector3.zero;
		// About half of the bolts are mirrored vertically at random.
		if (Random.Range(0, 2) == 0) {
			Vector3 boltScale = bolt.transform.localScale;
			boltScale.y = -1;
			bolt.transform.localScale = boltScale;
		}
		if (bolt.GetComponent<CircleCollider2D>().OverlapPoint(this.carrot.transform.position)) {
			// Hit the carrot here
			this.hero.ui.prefabMaster.CreateScorchMark(this.carrot.transform.position);
			// Bodies within radius 2 of the carrot that are on the given layer mask take this
			// group's damage.
			PrefabMaster.PushRigidbodiesFromExplosion(Physics2D.OverlapCircleAll(this.carrot.transform.position, 2, 4335360), gameObject, this.damage, this.hero, false, false, false, -1);
			if (this.conductor != null) {
				this.conductor.LowerArmsInAMoment();
			}
			Invoke("DestroyGameObject", 5.1f);
		} else {
			if (this.boltsCreated < 12) {
				this.nextSpawnPosition = bolt.middle.transform.position;
				Invoke("CreateBolt", 0.01f);
			} else {
				Invoke("DestroyGameObject", 5.1f);
				if (this.conductor != null) {
					this.conductor.EnableLoweringArms();
				}
			}
		}
	}

	public void DestroyGameObject () {
		Destroy(this.gameObject);
	}
}
