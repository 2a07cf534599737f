/*
 * Animates one wing of a level-up statue by rotating the wing's parent between its starting
 * rotation and identity, and by cross-fading two stacked sprite renderers from one colour sprite
 * to the next. Raise, Lower and QuickFlap each start a new timer in ssh and set flags that Update
 * reads. In Update, raising takes precedence over quickFlapUp, then quickFlapDown, then lowering.
 * Each Become method puts the current colour in sr and the next colour in sr2, makes sr2
 * transparent and starts sshColor, which Update uses every frame to fade sr out and sr2 in.
 */
using UnityEngine;

public class LevelUpStatueWing : MonoBehaviour {

	public LevelUpStatue statue;

	public SpriteRenderer sr;
	public SpriteRenderer sr2;

	/// <summary>
	/// The parent's local rotation as captured in Awake; it is the folded end of every rotation
	/// lerp, and identity is the open end.
	/// </summary>
	public Quaternion parentQOrig;

	public SmoothStepHelper ssh;

	public bool raising;
	public bool lowering;
	public bool quickFlapUp;
	public bool quickFlapDown;

	public Sprite spriteGrey;
	public Sprite spriteTeal;
	public Sprite spriteRed;
	public Sprite spriteGreen;
	public Sprite spritePurple;

	public SmoothStepHelper sshColor;
		
	public void Awake () {
		this.parentQOrig = transform.parent.transform.localRotation;
	}
		
	public void Raise () {
		this.ssh = SmoothStepHelper.CreateWithDuration(1);
		this.raising = true;
		// The colour a raise fades to depends on the active challenge: green for
		// OneHundredHealthChallenge, red for any other.
		if (ChallengeManager.Get().currentChallenge.type == ChallengeType.OneHundredHealthChallenge) {
			BecomeGreen();
		} else {
			BecomeRed();
		}
	}
		
	public void Lower() {
		this.ssh = SmoothStepHelper.CreateWithDuration(2);
		this.lowering = true;
	}

	/// <summary>
	/// Clearing raising and lowering lets the quick-flap branches in Update run. Both flap flags
	/// are set so the up half plays first and the down half follows when its timer ends.
	/// </summary>
	public void QuickFlap () {
		this.raising = false;
		this.lowering = false;
		this.quickFlapUp = true;
		this.quickFlapDown = true;
		// Each half of the flap lasts half of the statue's spawnRate, so a full flap takes one
		// spawnRate; for example, a spawnRate of 0.8 gives two 0.4 second halves.
		this.ssh = SmoothStepHelper.CreateWithDuration(statue.spawnRate * 0.5f);
	}

	public void BecomeTeal () {
		this.sr.sprite = spriteGrey;
		Color c = this.sr.color;
		c.a = 1;
		this.sr.color = c;

		this.sr2.sprite = spriteTeal;
		Color c2 = this.sr2.color;
		c2.a = 0;
		this.sr2.color = c2;

		// Re-enables this component so that Update runs the colour fade.
		this.sshColor = SmoothStepHelper.CreateWithDuration(1);
		GetComponent<LevelUpStatueWing>().enabled = true;
	}

	public void BecomeRed () {
		this.sr.sprite = spriteTeal;
		Color c = this.sr.color;
		c.a = 1;
		this.sr.color = c;

		this.sr2.sprite = spriteRed;
		Color c2 = this.sr2.color;
		c2.a = 0;
		this.sr2.color = c2;

		// The red fade lasts one second plus spawnRate, while the green and purple fades last one
		// second minus it.
		this.sshColor = SmoothStepHelper.CreateWithDuration(1 + statue.spawnRate);
	}

	public void BecomeGreen () {
		this.sr.sprite = spriteRed;
		Color c = this.sr.color;
		c.a = 1;
		this.sr.color = c;

		this.sr2.sprite = spriteGreen;
		Color c2 = this.sr2.color;
		c2.a = 0;
		this.sr2.color = c2;

		this.sshColor = SmoothStepHelper.CreateWithDuration(1 - statue.spawnRate);
	}

	public void BecomePurple () {
		this.sr.sprite = spriteGreen;
		Color c = this.sr.color;
		c.a = 1;
		this.sr.color = c;

		this.sr2.sprite = spritePurple;
		Color c2 = this.sr2.color;
		c2.a = 0;
		this.sr2.color = c2;

		this.sshColor = SmoothStepHelper.CreateWithDuration(1 - statue.spawnRate);
	}

	public void BecomeGrey () {
		this.sr.sprite = spritePurple;
		Color c = this.sr.color;
		c.a = 1;
		this.sr.color = c;

		this.sr2.sprite = spriteGrey;
		Color c2 = this.sr2.color;
		c2.a = 0;
		this.sr2.color = c2;

		this.sshColor = SmoothStepHelper.CreateWithDuration(3);
	}


	public void Update () {

		Color sr1c = this.sr.color;
		// This runs every frame whatever the wing flags are, so the colour fade carries on after a
		// rotation has finished.
		sr1c.a = Mathf.SmoothStep(1, 0, this.sshColor.GetPercentage());
		this.sr.color = sr1c;

		Color sr2c = this.sr2.color;
		sr2c.a = Mathf.SmoothStep(0, 1, this.sshColor.GetPercentage());
		this.sr2.color = sr2c;

		if (this.raising) {
			// While raising, ssh drives the sprite alphas, which overrides the sshColor fade
			// applied above for this frame.
			transform.parent.localRotation = Quaternion.Lerp(this.parentQOrig, Quaternion.identity, Mathf.SmoothStep(0, 1, this.ssh.GetPercentage()));

			Color c = this.sr.color;
			c.a = Mathf.SmoothStep(1, 0, this.ssh.GetPercentage());
			this.sr.color = c;

			Color c2 = this.sr2.color;
			c2.a = Mathf.SmoothStep(0, 1, this.ssh.GetPercentage());
			this.sr2.color = c2;

			if (this.ssh.IsDone()) {
				this.raising = false;
			}
		}
		else if (this.quickFlapUp) {
			// The first half of the flap folds the wing back to its original rotation, then starts
			// a fresh half-length timer for the down half.
			transform.parent.localRotation = Quaternion.Lerp(Quaternion.identity, this.parentQOrig, Mathf.SmoothStep(0, 1, this.ssh.GetPercentage()));

			if (this.ssh.IsDone()) {
				this.quickFlapUp = false;
				this.ssh = SmoothStepHelper.CreateWithDuration(statue.spawnRate * 0.5f);
			}
		}
		else if (this.quickFlapDown) {
			transform.parent.localRotation = Quaternion.Lerp(this.parentQOrig, Quaternion.identity, Mathf.SmoothStep(0, 1, this.ssh.GetPercentage()));

			if (this.ssh.IsDone()) {
				this.quickFlapDown = false;
			}
		}
		else if (this.lowering) {
			transform.parent.localRotation = Quaternion.Lerp(Quaternion.identity, this.parentQOrig, Mathf.SmoothStep(0, 1, this.ssh.GetPercentage()));

			if (this.ssh.IsDone()) {
				this.lowering = false;
			}
		}
	}
}
