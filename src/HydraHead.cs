/*
 * Runs a hydra head's repeating vomit attack and turns the head toward the current hero each
 * frame. Phase 1 opens the jaw and at once calls phase 2, which spawns a HydraVomit carrying the
 * boss's base damage and schedules phase 3. Phase 3 closes the jaw and schedules phase 1 again.
 * Every delay is scaled by the hydra's attackSpeed.
 */
using UnityEngine;

public class HydraHead : MonoBehaviour
{
	public Hydra hydra;
	public GameObject headSpot;
	public GameObject vomitSpawnPoint;
	public GameObject vomitPrefab;
	public HydraJaw jaw;
	public AudioSource vomitSound;
	public bool canVomit;
	public AudioSource hitSound;
	public HydraHeadMover[] headMovers;
	public GameObject nosePoint;
	public AudioSource deathSound;
	public GameObject lookAtHelper;

	public void Start () 
	{
		CancelInvoke();
		// Start cancels first because OnEnable runs before it and has already scheduled phase 1;
		// without the cancel, two cycles would run.
		Invoke ( "VomitPhase1", UnityEngine.Random.Range(.6f, 2.5f) * hydra.attackSpeed );
	}

	public void Update()
	{
		LookAtHero();
	}

	public void VomitPhase1()
	{
		// When canVomit is false nothing is rescheduled, so the cycle stays stopped until OnEnable
		// or HydraHeadFlinch.Unflinch invokes it again.
		if (canVomit)
		{
			jaw.OpenJaw(.2f * hydra.attackSpeed);
			
			jaw.spitSplash.Emit(UnityEngine.Random.Range(25, 36));
			
			VomitPhase2 ();
		}
	}

	public void VomitPhase2()
	{
		HydraVomit vomit = ( Instantiate (vomitPrefab, vomitSpawnPoint.transform.position, Quaternion.identity) as GameObject ).GetComponent<HydraVomit> ();
		vomit.Init (hydra.hero);
		hydra.hero.levelCreator.AddToCurrentLevel (vomit.gameObject);
		vomit.damage = transform.parent.GetComponent<Hydra> ().baseDamage;

		Invoke ( "VomitPhase3", .3f * hydra.attackSpeed );

		vomitSound.pitch = UnityEngine.Random.Range (.85f, 1.15f);
		hydra.hero.ui.vm.PlaySoundEffect (vomitSound);
	}

	public void VomitPhase3()
	{
		jaw.CloseJaw(.35f * hydra.attackSpeed);

		Invoke ( "VomitPhase1", UnityEngine.Random.Range(2f, 3f) * hydra.attackSpeed );
	}

	public void LookAtHero()
	{
		lookAtHelper.transform.LookAt( hydra.hero.transform.position );

		// The helper's x Euler angle after LookAt becomes the head's z rotation, which aims the
		// sprite in 2D.
		transform.rotation = Quaternion.Euler(0f, 0f, lookAtHelper.transform.eulerAngles.x);
	}

	public void OnDisable()
	{
		CancelInvoke();
	}
	
	public void OnEnable()
	{
		CancelInvoke();
		Invoke ( "VomitPhase1", UnityEngine.Random.Range(.6f, 2.5f) * hydra.attackSpeed );
	}
}
