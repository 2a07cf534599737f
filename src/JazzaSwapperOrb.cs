/*
 * Steers an orb toward the hero and, on reaching them, forces a random weapon equip, reports it
 * and removes itself. Jazza spawns the orb, calls Init, sets jazza and later invokes BeginMoving,
 * which enables the component so Update starts chasing. The explosion bursts run on the Jazza
 * component through Invoke, so they continue after the orb is gone.
 */
using UnityEngine;




public class JazzaSwapperOrb : MonoBehaviour
{
	
	public Hero hero;
	
	public AudioSource beginMovingSound;
	public AudioClip contactClip;
	
	public Jazza jazza;
	
	public Color floatingTextColor;
	
	public void Init(Hero newHero)
	{
		hero = newHero;
	}
	
	public void Update()
	{
		// MoveTowards moves at a fixed 6 units per second and never overshoots the hero.
		transform.position = Vector3.MoveTowards(transform.position, hero.transform.position, 6.0f * Time.deltaTime);
		
		// Contact counts within 0.4 units of the hero.
		if (Vector3.Distance(transform.position, hero.transform.position) <= 0.4f)
		{
			// The swap and its messages need a damageable hero; the sound, the explosions and the
			// orb's destruction happen either way.
			if (hero.CanTakeDamage())
			{
				
				hero.inventory.Equip(hero.inventory.GetRandomWeapon().gameObject, true);
				
				//float duration, float intensity
				hero.vibrator.AddVibration(0.5f, 0.15f);
				
				FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("Combat_WeaponSwitched"), floatingTextColor, FloatingText.TreasureChestLootFontSize, hero);
                Weapon2 weaponScript = hero.inventory.equippedItem.GetComponent<Weapon2>();
                // Falls back to WeaponType.Null when the equipped item has no Weapon2 component.
                WeaponType weaponType = WeaponType.Null;
                if (weaponScript)
                {
                    weaponType = weaponScript.weaponType;
                }
                string colorForWeaponName = CombatLog.GetHexColorFromEntityType(EntityTypeHelper.GetEntityTypeFromWeaponType(weaponType));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(LanguageManager.GetString("Combat_JazzaSwapperOrbMadeYourEquipWeaponName"));
                sb.Replace("%JAZZA_COLOR%", "<color=" + Jazza.fontColor + ">");
                sb.Replace("%COLOR_OFF%", "</color>");
                // The weapon's object name is wrapped in the colour for its weapon type.
                sb.Replace("%WEAPON_NAME%", "<color=" + colorForWeaponName + ">" + hero.inventory.equippedItem.gameObject.name + "</color>");

                hero.ui.combatLog.AddEntryWithTextures(CombatLog.WrapTextWithDamageReceivedColor(sb.ToString()), hero.ui.combatLog.jazzaTexture);
			}
			
			OneShotAudioPlayer.Global.PlayAudioClip(contactClip, hero.ui.vm.sfxLevel * 0.1f, hero);

			// Five bursts 0.1 s apart, each at the hero's position at that moment.
			jazza.EmitSwapperOrbExplosion();
			jazza.Invoke("EmitSwapperOrbExplosion", 0.1f);
			jazza.Invoke("EmitSwapperOrbExplosion", 0.2f);
			jazza.Invoke("EmitSwapperOrbExplosion", 0.3f);
			jazza.Invoke("EmitSwapperOrbExplosion", 0.4f);
			
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Called by Jazza after the wind-up: registers the orb with the current level, turns on Update
	/// and plays a launch sound with varied pitch.
	/// </summary>
	public void BeginMoving()
	{
		hero.levelCreator.AddToCurrentLevel(gameObject);
		
		enabled = true;
		
		beginMovingSound.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		hero.ui.vm.PlaySoundEffect(beginMovingSound);
	}
	
	
	/// <summary>
	/// Cancels pending invokes, including a BeginMoving that is still queued, and destroys the orb
	/// when it is disabled.
	/// </summary>
	public void OnDisable()
	{
		CancelInvoke();
		Destroy(gameObject);
	}
}
