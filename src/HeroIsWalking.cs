/*
 * Drives the hero's walking wobble, footstep sounds and feet dust. OnEnable starts a loop in Tilt,
 * which probes for floor under the feet, swings the body between two small tilts, plays a step on
 * every other swing and reschedules itself with Invoke. OnDisable cancels the loop and levels the
 * body. Update only reads the floor flag that Tilt last wrote.
 */
using UnityEngine;

public class HeroIsWalking : MonoBehaviour
{
	public CircleCollider2D feetFloorCollider;
	public Hero hero;
	public bool isStandingOnFloor;

	public void Awake()
	{
		this.hero = base.GetComponent<Hero>();
		this.collider2DNonAllocs = new Collider2D[10];
	}

	public void OnEnable()
	{
		// Clears any pending Tilt first, so re-enabling never leaves two loops running.
		base.CancelInvoke();
		this.hero.feetDust.enableEmission = true;
		this.Tilt();
	}

	public void OnDisable()
	{
		base.CancelInvoke();
		Vector3 localEulerAngles = base.transform.localEulerAngles;
		localEulerAngles.z = 0f;
		base.transform.localEulerAngles = localEulerAngles;
		this.hero.feetDust.enableEmission = false;
	}

	public void Update()
	{
		if (this.isStandingOnFloor && this.hero.transform.parent == null)
		{
			this.hero.feetDust.enableEmission = true;
		}
		else
		{
			this.hero.feetDust.enableEmission = false;
		}
	}

	public void Tilt()
	{
		// Layer mask 1 limits hits to layer 0, and at most 10 colliders land in the reused buffer.
		int hitCount = Physics2D.OverlapCircleNonAlloc(this.feetFloorCollider.transform.position, this.feetFloorCollider.radius, this.collider2DNonAllocs, 1);
		this.isStandingOnFloor = false;
		bool isOnElevator = false;
		if (hitCount > 0)
		{
			for (int i = 0; i < hitCount; i++)
			{
				Collider2D hitCollider = this.collider2DNonAllocs[i];
				if (hitCollider.gameObject.CompareTag("Block"))
				{
					this.isStandingOnFloor = true;
					if (hitCollider.gameObject.name == "ElevatorPlatformBottom")
					{
						isOnElevator = true;
						break;
					}
					break;
				}
			}
		}
		if (this.isStandingOnFloor)
		{
			// Above 340 means the last swing went to 358.6 (-1.4 degrees), so this one goes to
			// +1.4. Only the swing back plays a step, so one footstep sounds per two Tilt calls.
			if (base.transform.localEulerAngles.z > 340f)
			{
				Vector3 localEulerAngles = base.transform.localEulerAngles;
				localEulerAngles.z = 1.4f;
				base.transform.localEulerAngles = localEulerAngles;
			}
			else
			{
				Vector3 localEulerAngles = base.transform.localEulerAngles;
				localEulerAngles.z = 358.6f;
				base.transform.localEulerAngles = localEulerAngles;
				if (isOnElevator)
				{
					this.hero.elevatorFootstepSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
					// Stealth halves the volume before the sfxLevel/10 scale, so at sfxLevel 10 a
					// normal elevator step plays at 0.33.
					this.hero.elevatorFootstepSound.volume = (this.hero.isStealthed ? 0.165f : 0.33f) * (this.hero.ui.vm.sfxLevel * 0.1f);
					this.hero.ui.vm.PlaySoundEffect(this.hero.elevatorFootstepSound);
				}
				else
				{
					this.hero.footstepSound.pitch = UnityEngine.Random.Range(0.8f, 1f);
					this.hero.footstepSound.volume = (this.hero.isStealthed ? 0.25f : 0.5f) * (this.hero.ui.vm.sfxLevel * 0.1f);
					this.hero.ui.vm.PlaySoundEffect(this.hero.footstepSound);
				}
			}
		}
		else
		{
			Vector3 localEulerAngles = base.transform.localEulerAngles;
			localEulerAngles.z = 0f;
			base.transform.localEulerAngles = localEulerAngles;
		}
		// At the 0.1 s default a step sounds every 0.2 s; a raised shield or the flamethrower
		// slows this.
		float nextTiltDelay = 0f;
		if (this.hero.shield.IsRaised())
		{
			if (this.hero.feelers.Count > 0)
			{
				nextTiltDelay = 0.2f;
			}
			else
			{
				nextTiltDelay = 0.15f;
			}
		}
		else if (this.hero.isUsingFlamethrower)
		{
			nextTiltDelay = 0.15f;
		}
		else
		{
			nextTiltDelay = 0.1f;
		}
		base.Invoke("Tilt", nextTiltDelay);
	}

	public Collider2D[] collider2DNonAllocs = new Collider2D[10];
}
