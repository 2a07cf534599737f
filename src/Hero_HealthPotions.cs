/*
 * Drives the health potion effect. HealthPotionEffect rolls a heal amount and hands it out one
 * point at a time along an eased curve, while HealthPotionSwirls and HealthPotionEffectGlow play
 * the matching visuals over the same duration. HealthPotionEffect.Init starts the swirls, starts
 * the glow with the heal duration, and schedules DisableSwirls for when healing ends. The effect
 * destroys its own object once all points are given, or as soon as the hero is not alive with
 * positive health. The glow and the swirls switch themselves off on their own timers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text;

public class HealthPotionEffect : MonoBehaviour
{
	public static int maxEmissionRate = 35;
	
	public List <float> percentageSteps = new List <float>();
	
	public Hero hero;
	public int healthPointsToGive;
	
	public SmoothStepHelper ssh;
	
	public float fraction;
	
	public PrefabMaster prefabMaster;
	
	public void Init ()
	{
		prefabMaster = hero.ui.prefabMaster;
		
		// Integer Random.Range excludes its upper bound, so the roll runs from ceil(33% of max) to
		// maxHealth; e.g. maxHealth 10 gives 4 to 10.
		healthPointsToGive = UnityEngine.Random.Range (Mathf.CeilToInt ((float)hero.maxHealth * 0.33f), hero.maxHealth + 1);
		fraction = 1f / (float)healthPointsToGive;
		// Evenly spaced thresholds: 4 points give 0.25, 0.5, 0.75 and 1.
		for (int i = 1; i <= healthPointsToGive; i++) {
			percentageSteps.Add (fraction * i);
		}
		hero.ui.healthPotionEffectForGui.transform.position = hero.ui.aboveTheGuiCamera.ScreenToWorldPoint ((Vector2)new Vector2(28f, 27f));
		Vector3 p = hero.ui.healthPotionEffectForGui.transform.localPosition;
		p.z = 0f;
		hero.ui.healthPotionEffectForGui.transform.localPosition = p;
		ssh = SmoothStepHelper.CreateWithDuration (UnityEngine.Random.Range (2.75f, 3f));
		
		GetComponent <HealthPotionEffect>().enabled = true;
		hero.ui.healthPotionEffectForGui.emissionRate = maxEmissionRate;
		hero.ui.healthPotionEffectForGui.enableEmission = true;
		hero.ui.vm.PlaySoundEffect (hero.ui.healthPotionEffectForGui.GetComponent <AudioSource>());
		
		hero.healthPotionSwirls.EnableSwirls ();
		hero.healthPotionSwirls.glow.InitWithDuration (ssh.duration);
		
		hero.healthPotionSwirls.Invoke ("DisableSwirls", ssh.duration);
	}
	
	public void Update ()
	{
		if (hero.isAlive && hero.health > 0) {
			float p = ssh.GetPercentage ();
			float smoothP = Mathf.SmoothStep (0f, 1f, p);
			// The list is consumed from the front and at most one point is granted per frame.
			if (percentageSteps [0] <= smoothP) {
				percentageSteps.RemoveAt (0);
				hero.health ++;
				hero.stats.healthRecovered ++;
				// The log entry is written only after the last point; the early exit in the else
				// branch writes none.
				if (percentageSteps.Count == 0) {
					hero.ui.healthPotionEffectForGui.enableEmission = false;
					StringBuilder sb = new StringBuilder ();
					sb.Append (LanguageManager.GetString ("Combat_YouRecoveredXHealthFromDrinkingHealthPotion"));
					sb.Replace ("%COLOR_A%", "<color=" + Heart.healingFontColor + ">");
					sb.Replace ("%COLOR_B%", "<color=" + HealthPotion.fontColor + ">");
					sb.Replace ("%NUMBER%", healthPointsToGive.ToString ());
					sb.Replace ("%COLOR_OFF%", "</color>");
					hero.ui.combatLog.AddEntryWithTextures (sb.ToString (), hero.ui.combatLog.healthPotionTexture, null, null);
					
					Destroy (gameObject);
				}
			}
		} else {
			Destroy (gameObject);
		}
	}
}

public class HealthPotionEffectGlow : MonoBehaviour
{
	public SpriteRenderer glow;
	public float totalDuration;
	
	public SmoothStepHelper ssh;
	public float initialAlpha;
	public float maxAlpha;
	
	public int phase;
	
	public Hero hero;
	
	public void InitWithDuration (float newDuration)
	{
		totalDuration = newDuration;
		initialAlpha = glow.color.a;
		phase = 0;
		ssh = SmoothStepHelper.CreateWithDuration (0.4f);
		GetComponent <HealthPotionEffectGlow>().enabled = true;
		
		hero.ui.heartIconGlow.gameObject.SetActive (true);
	}
	
	public void Update ()
	{
		float p = ssh.GetPercentage ();
		switch (phase) {
		case 0:
			Color c = glow.color;
			c.a = Mathf.SmoothStep (initialAlpha, maxAlpha, p);
			glow.color = c;
			
			Color c2 = hero.ui.heartIconGlow.color;
			c2.a = Mathf.SmoothStep (initialAlpha, 0.5f, p);
			hero.ui.heartIconGlow.color = c2;
			
			if (ssh.IsDone ()) {
				phase = 1;
				// The fade-out outlasts the heal by 4 s; e.g. a 2.8 s heal gives a 6.4 s second
				// phase.
				ssh = SmoothStepHelper.CreateWithDuration (totalDuration - 0.4f + 4f);
			}
			break;
		case 1:
			c = glow.color;
			c.a = Mathf.SmoothStep (maxAlpha, 0f, p);
			glow.color = c;
			
			c2 = hero.ui.heartIconGlow.color;
			// Because the target is -0.1, the icon glow's alpha crosses zero before the phase
			// finishes.
			c2.a = Mathf.SmoothStep (0.5f, -0.1f, p);
			hero.ui.heartIconGlow.color = c2;
			
			if (ssh.IsDone ()) {
				hero.ui.heartIconGlow.gameObject.SetActive (false);
				GetComponent <HealthPotionEffectGlow>().enabled = false;
			}
			break;
		}
	}
}

public class HealthPotionSwirls : MonoBehaviour
{
	public float rotationSpeed;
	public ParticleSystem particles;
	
	public HealthPotionEffectGlow glow;
	
	public Hero hero;
	
	public void EnableSwirls ()
	{
		// Cancels any pending DisableSwirls or DisableComponent calls left by an earlier potion,
		// so they cannot cut the new one short.
		CancelInvoke ();
		particles.enableEmission = true;
		GetComponent <HealthPotionSwirls>().enabled = true;
	}
	
	public void DisableSwirls ()
	{
		particles.enableEmission = false;
		// The swirls keep rotating for 3.5 s after emission stops.
		Invoke ("DisableComponent", 3.5f);
	}
	
	public void Update ()
	{
		transform.Rotate (0f, rotationSpeed * Time.deltaTime, 0f);
	}
	
	public void DisableComponent ()
	{
		GetComponent <HealthPotionSwirls>().enabled = false;
	}
	
	public void LateUpdate ()
	{
		// Detaching first makes localScale equal to world scale, and reattaching to the hero keeps
		// that world scale. The glow therefore holds a fixed size and an upright rotation whatever
		// its parents do. The Vector2 converts with z = 0.
		glow.transform.parent = null;
		glow.transform.localScale = (Vector2)new Vector2(0.83f, 1f);
		glow.transform.parent = hero.transform;
		glow.transform.rotation = Quaternion.identity;
	}
}
