/*
 * Animates a floating health pickup: two sprites sway between two rotations and pulse their alpha,
 * a container bobs up and down, and the Rigidbody2D's gravity eases down after spawn. Init must
 * run first, because it registers the object with the level, builds every SmoothStepHelper that
 * Update reads, and only then activates the object. Each motion runs on its own helper. When a
 * helper reports done, Update flips that motion's direction flag and starts a new helper, so each
 * motion ping-pongs with its own timing. The pickup flag is read and set by the trigger component.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthGlobe : MonoBehaviour
{
	/// <summary>
	/// Used by the trigger as the %COLOR_A% color in the pickup combat log entry.
	/// </summary>
	public static string fontColor = "#f83636";
	
	public SpriteRenderer top;
	public SpriteRenderer bot;
	public SmoothStepHelper sshTop;
	public SmoothStepHelper sshBot;
	public bool topIsMovingClockwise;
	public bool botIsMovingClockwise;
	public Quaternion topQLeft;
	public Quaternion topQRight;
	public Quaternion botQLeft;
	public Quaternion botQRight;
	public float topDuration;
	public float botDuration;
	
	public GameObject container;
	public SmoothStepHelper sshContainer;
	
	public bool containerIsGoingUp;
	public float containerDuration;
	
	/// <summary>
	/// Set by HealthGlobeTrigger once a hero has picked the globe up; later trigger entries return
	/// early on it.
	/// </summary>
	public bool hasBeenPickedUp;
	
	public SmoothStepHelper sshTopAlpha;
	public SmoothStepHelper sshBotAlpha;
	public bool topAlphaIsIncreasing;
	public bool botAlphaIsIncreasing;
	
	public SmoothStepHelper sshGravity;
	
	public void Init (Hero newHero)
	{
		newHero.levelCreator.AddToCurrentLevel (gameObject);
		
		// Each globe rolls its own sway periods, so globes spawned together drift out of step.
		topDuration = UnityEngine.Random.Range (3f, 5f);
		botDuration = UnityEngine.Random.Range (3.5f, 5.5f);
		sshTop = SmoothStepHelper.CreateWithDuration (topDuration);
		sshBot = SmoothStepHelper.CreateWithDuration (botDuration);
		topIsMovingClockwise = UnityEngine.Random.Range (0, 2) == 0;
		botIsMovingClockwise = UnityEngine.Random.Range (0, 2) == 0;
		
		// Shifts each first sway window earlier by 1.5 to 2.5 s (half of a fresh roll from the
		// same ranges) while keeping its length. Only the first cycle is shifted, because Update
		// builds later helpers unshifted.
		float offset = UnityEngine.Random.Range (3f, 5f) * 0.5f;
		float offset2 = UnityEngine.Random.Range (3.5f, 5.5f) * 0.5f;
		
		sshTop.startTime -= offset;
		sshBot.startTime -= offset2;
		sshTop.endTime -= offset;
		sshBot.endTime -= offset2;
		
		Vector3 newP = top.transform.localEulerAngles;
		newP.z = UnityEngine.Random.Range (-35f, 35f);
		top.transform.localEulerAngles = newP;
		
		newP = bot.transform.localEulerAngles;
		newP.z = UnityEngine.Random.Range (-35f, 35f);
		bot.transform.localEulerAngles = newP;
		
		// The random start angle becomes one end of the swing, and that angle plus 35 degrees
		// becomes the other; e.g. z = -10 gives a swing from -10 to 25 degrees.
		topQLeft = top.transform.localRotation;
		botQLeft = bot.transform.localRotation;
		
		newP = top.transform.localEulerAngles;
		newP.z += 35f;
		top.transform.localEulerAngles = newP;
		
		newP = bot.transform.localEulerAngles;
		newP.z += 35f;
		bot.transform.localEulerAngles = newP;
		
		topQRight = top.transform.localRotation;
		botQRight = bot.transform.localRotation;
		
		topAlphaIsIncreasing = UnityEngine.Random.Range (0, 2) == 0;
		botAlphaIsIncreasing = UnityEngine.Random.Range (0, 2) == 0;
		// SetNew*Alphas flips the flag before building the helper, so the coin toss above is
		// inverted once; the starting direction is still random.
		SetNewTopAlphas ();
		SetNewBotAlphas ();
		
		containerDuration = UnityEngine.Random.Range (3f, 4f);
		// ReverseContainer flips containerIsGoingUp and builds sshContainer, which Update needs to
		// exist.
		ReverseContainer ();
		
		sshGravity = SmoothStepHelper.CreateWithDuration (1f);
		
		gameObject.SetActive (true);
	}
	
	public void SetNewTopAlphas ()
	{
		topAlphaIsIncreasing = (topAlphaIsIncreasing ? false : true);
		sshTopAlpha = SmoothStepHelper.CreateWithDuration (UnityEngine.Random.Range (1.75f, 2.5f));
	}
	
	public void SetNewBotAlphas ()
	{
		botAlphaIsIncreasing = (botAlphaIsIncreasing ? false : true);
		sshBotAlpha = SmoothStepHelper.CreateWithDuration (UnityEngine.Random.Range (1.75f, 2.5f));
	}
	
	public void Update ()
	{
		// Mathf.SmoothStep clamps its third argument, so gravity eases from 1 to 0.15 over the
		// first second and then stays at 0.15.
		GetComponent <Rigidbody2D>().gravityScale = Mathf.SmoothStep (1f, 0.15f, sshGravity.GetPercentage ());
		if (topIsMovingClockwise) {
			// The direction flag decides which end the eased lerp starts from; both directions use
			// the same two stored rotations.
			top.transform.localRotation = Quaternion.Lerp (topQLeft, topQRight, Mathf.SmoothStep (0f, 1f, sshTop.GetPercentage ()));
		} else {
			top.transform.localRotation = Quaternion.Lerp (topQRight, topQLeft, Mathf.SmoothStep (0f, 1f, sshTop.GetPercentage ()));
		}
		// On completion the direction flips and a new helper with the same period starts, so the
		// sprite swings back from where it stopped.
		if (sshTop.IsDone ()) {
			topIsMovingClockwise = (topIsMovingClockwise ? false : true);
			sshTop = SmoothStepHelper.CreateWithDuration (topDuration);
		}
		
		
		if (botIsMovingClockwise) {
			bot.transform.localRotation = Quaternion.Lerp (botQLeft, botQRight, Mathf.SmoothStep (0f, 1f, sshBot.GetPercentage ()));
		} else {
			bot.transform.localRotation = Quaternion.Lerp (botQRight, botQLeft, Mathf.SmoothStep (0f, 1f, sshBot.GetPercentage ()));
		}
		if (sshBot.IsDone ()) {
			botIsMovingClockwise = (botIsMovingClockwise ? false : true);
			sshBot = SmoothStepHelper.CreateWithDuration (botDuration);
		}
		
		
		if (topAlphaIsIncreasing) {
			Color g = top.color;
			// Top alpha pulses between 0.2 and 0.8, and the bottom one below stays within 0.5 to
			// 0.8. Each half-cycle gets a new random period of 1.75 to 2.5 s.
			g.a = Mathf.SmoothStep (0.2f, 0.8f, sshTopAlpha.GetPercentage ());
			top.color = g;
		} else {
			Color g = top.color;
			g.a = Mathf.SmoothStep (0.8f, 0.2f, sshTopAlpha.GetPercentage ());
			top.color = g;
		}
		if (sshTopAlpha.IsDone ()) {
			SetNewTopAlphas ();
		}
		
		if (botAlphaIsIncreasing) {
			Color g = bot.color;
			g.a = Mathf.SmoothStep (0.5f, 0.8f, sshBotAlpha.GetPercentage ());
			bot.color = g;
		} else {
			Color g = bot.color;
			g.a = Mathf.SmoothStep (0.8f, 0.5f, sshBotAlpha.GetPercentage ());
			bot.color = g;
		}
		if (sshBotAlpha.IsDone ()) {
			SetNewBotAlphas ();
		}
		
		
		if (containerIsGoingUp) {
			Vector3 p = container.transform.localPosition;
			// Only local y is written, moving between 1 and 1.5; x and z keep their current
			// values.
			p.y = Mathf.SmoothStep (1f, 1.5f, sshContainer.GetPercentage ());
			container.transform.localPosition = p;
		} else {
			Vector3 p = container.transform.localPosition;
			p.y = Mathf.SmoothStep (1.5f, 1f, sshContainer.GetPercentage ());
			container.transform.localPosition = p;
		}
		if (sshContainer.IsDone ()) {
			ReverseContainer ();
		}
	}
	
	public void ReverseContainer ()
	{
		containerIsGoingUp = (containerIsGoingUp ? false : true);
		sshContainer = SmoothStepHelper.CreateWithDuration (containerDuration);
	}
}
