/*
 * Stun shortens the duration using the hero's passives. It acts only when the component is
 * disabled and the hero can take damage. It then swaps out a held flag, starts vibration and
 * particles, shows the overlay and schedules TurnOffStun. While the component is enabled,
 * LateUpdate holds the neck and arms in a fixed pose and fades the overlay out over the duration.
 * TurnOffStun clears the state, resets the neck and calls Equip again on the equipped item.
 */
using UnityEngine;
using System.Text;

public class HeroIsStunned : MonoBehaviour 
{
	public GUITexture overlay;
	public SmoothStepHelper ssh;

	public void Stun(float duration)
	{
		var hero = GetComponent<Hero>();

		// The overlay is taken from the UI on the first stun and reused afterwards.
		if (overlay == null)
		{
			overlay = hero.ui.stunOverlay;
		}
		
		duration = hero.passives.GetReducedStunDuration(duration);

		// Being enabled means a stun is already running, so a second stun during it is ignored
		// rather than extended.
		if (enabled == false && hero.CanTakeDamage())
		{
			if (hero.ui.bigBlackScreenOverlay.gameObject.activeSelf == false) // Fix bug where stunning prevents game end cinematic from playing.
			{
				// If the hero was holding a flag, re-equip what they held before picking it up.
				if (hero.inventory.equippedItem.GetComponent<FlagBanner>() != null)
				{
					if (hero.inventoryItemHeldBeforePickingUpFlag != null && hero.inventoryItemHeldBeforePickingUpFlag.gameObject != null)
					{
						hero.inventory.Equip(hero.inventoryItemHeldBeforePickingUpFlag.gameObject, true);
					}
					else
					{
						// With no remembered item, this calls Equip on the first item with false
						// and then on the last item with true. If there is only one item, both
						// calls target it, and an empty list throws.
						hero.inventory.Equip(hero.inventory.items[0].gameObject, false);
						hero.inventory.Equip(hero.inventory.items[hero.inventory.items.Count - 1].gameObject, true);
					}
				}
			}

			hero.vibrator.AddVibration(0.05f, duration);

			// TurnOffStun runs after the reduced duration and disables the component, which ends
			// the LateUpdate pose.
			Invoke("TurnOffStun", duration);
			enabled = true;
			hero.isStunned = true;

			hero.ogreStunParticles.enableEmission = true;
			hero.ogreStunParticles.Play();

			ssh = SmoothStepHelper.CreateWithDuration(duration);
			var color = overlay.color;
			color.a = 0.1608f;
			overlay.color = color;
			overlay.gameObject.SetActive(true);

			hero.ui.combatLog.AddEntry(LanguageManager.GetString("Combat_YouBecameStunned"));
		}
	}

	public void TurnOffStun()
	{
		var hero = GetComponent<Hero>();

		hero.isStunned = false;
		enabled = false;

		var localEulerAngles = hero.neck.transform.localEulerAngles;
		localEulerAngles.z = 0f;
		hero.neck.transform.localEulerAngles = localEulerAngles;

		hero.ogreStunParticles.enableEmission = false;
		overlay.gameObject.SetActive(false);

		hero.ui.combatLog.AddEntry(LanguageManager.GetString("Combat_YourStunWoreOff"));

		hero.GetComponent<Inventory>().Equip(hero.GetComponent<Inventory>().equippedItem.gameObject, false);
	}

	/// <summary>
	/// The pose is rewritten every frame while stunned. The overlay alpha falls from 0.1608 to 0
	/// over the stun; for example, it is 0.0804 halfway through.
	/// </summary>
	public void LateUpdate()
	{
		var hero = GetComponent<Hero>();

		var localEulerAngles = hero.neck.transform.localEulerAngles;
		localEulerAngles.z = -22.29f;
		hero.neck.transform.localEulerAngles = localEulerAngles;

		localEulerAngles = hero.rightArm.transform.localEulerAngles;
		localEulerAngles.z = 355.67f;
		hero.rightArm.transform.localEulerAngles = localEulerAngles;

		localEulerAngles = hero.leftArm.transform.localEulerAngles;
		localEulerAngles.z = -355.67f;
		hero.leftArm.transform.localEulerAngles = localEulerAngles;

		var localScale = hero.leftArm.transform.localScale;
		localScale.y = 1f;
		hero.leftArm.transform.localScale = localScale;

		var color = overlay.color;
		color.a = Mathf.SmoothStep(0.1608f, 0f, ssh.GetPercentage());
		overlay.color = color;
	}
}
