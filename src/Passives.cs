/*
 * Tracks a hero's passive stats in two layers: permanent upgrade totals raised by
 * UpgradeRandomPassive, and gear_ totals that UpdateGearAmounts rebuilds from the attributes on
 * the hero's shield, equipped item, outfit and hat. Readers such as GetReducedStunDuration,
 * GetExtraHealthDropChance and GiveHealthOnHit add the two layers together at the moment of use
 * instead of storing a combined value. Gear max health is the only bonus written straight into
 * hero.maxHealth, so UpdateGearAmounts must be called again after every equipment change to keep
 * that field right. UpgradeRandomPassive returns display texts and leaves the amount gained in
 * purpleSoulsToSpawn for the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[Serializable]
public class Passives
{
	/// <summary>
	/// Rolls a rarity from 1 to 7. The first step always counts, and each later step continues with
	/// probability rarityChance. With rarityChance 0.5, the results 1, 2 and 3 come up about 50%,
	/// 25% and 12.5% of the time.
	/// </summary>
	public int GetRandomRarityNumber()
	{
		int rarity = 0;
		for (int i = 0; i < 7; i++)
		{
			if (i != 0 && !(UnityEngine.Random.Range(0f, 1f) <= this.rarityChance))
			{
				break;
			}
			rarity++;
		}
		return rarity;
	}

	public void UpdateGearAmounts()
	{
		// Removes the previous gear max health before the totals are zeroed, so repeated calls
		// swap the bonus instead of stacking it. Example: a base of 100 with an old bonus of 10
		// stands at 110, drops to 100 here, and ends at 115 with a new bonus of 15.
		this.hero.maxHealth -= this.gear_maxHealth;
		this.gear_baseDamage = 0;
		this.gear_maxHealth = 0;
		this.gear_movementSpeed = 0;
		this.gear_explosionDamage = 0;
		this.gear_meleeDamage = 0;
		this.gear_axeDamage = 0;
		this.gear_emeraldDaggerDamage = 0;
		this.gear_flamethrowerDamage = 0;
		this.gear_grenadeDamage = 0;
		this.gear_iceWandDamage = 0;
		this.gear_katanaDamage = 0;
		this.gear_rocketLauncherDamage = 0;
		this.gear_spikedClubDamage = 0;
		this.gear_bowDamage = 0;
		this.gear_critChance = 0;
		this.gear_extraCoins = 0;
		this.gear_extraHealthDropChance = 0;
		this.gear_extraSouls = 0;
		this.gear_reducedStunDuration = 0;
		this.gear_acidResistance = 0;
		this.gear_fireResistance = 0;
		this.gear_lightningResistance = 0;
		this.gear_physicalResistance = 0;
		this.gear_resistAll = 0;
		this.gear_healthOnHit = 0;
		this.gear_healthRegen = 0;
		this.gear_healthOnKill = 0;
		// Each filled slot contributes its EquipmentAttributes if it has one. Empty slots and
		// items without the component add nothing.
		List<EquipmentAttributes> list = new List<EquipmentAttributes>();
		EquipmentAttributes item = null;
		if (this.hero.shield != null)
		{
			item = this.hero.shield.GetComponent<EquipmentAttributes>();
			if (item != null)
			{
				list.Add(item);
			}
		}
		if (this.hero.inventory.equippedItem != null)
		{
			EquipmentAttributes component = this.hero.inventory.equippedItem.GetComponent<EquipmentAttributes>();
			if (component != null)
			{
				list.Add(component);
			}
		}
		EquipmentAttributes outfitAttributes = null;
		if (this.hero.outfit != null)
		{
			outfitAttributes = (EquipmentAttributes)this.hero.outfit.GetComponent(typeof(EquipmentAttributes));
			if (outfitAttributes != null)
			{
				list.Add(outfitAttributes);
			}
		}
		EquipmentAttributes hatAttributes = null;
		if (this.hero.hat != null)
		{
			hatAttributes = (EquipmentAttributes)this.hero.hat.GetComponent(typeof(EquipmentAttributes));
			if (hatAttributes != null)
			{
				list.Add(hatAttributes);
			}
		}
		foreach (EquipmentAttributes equipmentAttributes in list)
		{
			// Amounts of the same type add up, both across items and within one item. Attribute
			// types with no case below are ignored.
			foreach (EquipmentAttribute equipmentAttribute in equipmentAttributes.attributes)
			{
				switch (equipmentAttribute.attributeType)
				{
				case EquipmentAttributeType.BaseDamage:
					this.gear_baseDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.CritChance:
					this.gear_critChance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.MaxHealth:
					this.gear_maxHealth += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.MovementSpeed:
					this.gear_movementSpeed += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.AllResistances:
					this.gear_resistAll += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.AcidResistance:
					this.gear_acidResistance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.FireResistance:
					this.gear_fireResistance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.LightningResistance:
					this.gear_lightningResistance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.PhysicalResistance:
					this.gear_physicalResistance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.ExplosionDamage:
					this.gear_explosionDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.MeleeDamage:
					this.gear_meleeDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.HealthRegen:
					this.gear_healthRegen += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.ExtraCoins:
					this.gear_extraCoins += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.ExtraHealthDropChance:
					this.gear_extraHealthDropChance += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.ExtraSouls:
					this.gear_extraSouls += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.ReducedStunDuration:
					this.gear_reducedStunDuration += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.HealthOnHit:
					this.gear_healthOnHit += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.HealthOnKill:
					this.gear_healthOnKill += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.AxeDamage:
					this.gear_axeDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.EmeraldDaggerDamage:
					this.gear_emeraldDaggerDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.FlamethrowerDamage:
					this.gear_flamethrowerDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.GrenadeDamage:
					this.gear_grenadeDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.IceWandDamage:
					this.gear_iceWandDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.KatanaDamage:
					this.gear_katanaDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.RocketLauncherDamage:
					this.gear_rocketLauncherDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.SpikedClubDamage:
					this.gear_spikedClubDamage += equipmentAttribute.amount;
					break;
				case EquipmentAttributeType.BowDamage:
					this.gear_bowDamage += equipmentAttribute.amount;
					break;
				}
			}
		}
		// Only max health is pushed into the hero, and current health is not adjusted here. Every
		// other gear total is read where it is used.
		this.hero.maxHealth += this.gear_maxHealth;
	}

	public float GetReducedStunDuration(float duration)
	{
		// Passive and gear percentages are added, then scale the duration. Example: 10 seconds
		// with 20 and 5 gives 10 × 0.75 = 7.5.
		return duration * (1f - (float)(this.reducedStunDuration + this.gear_reducedStunDuration) * 0.01f);
	}

	public float GetExtraHealthDropChance()
	{
		// Turns the summed percentage into a fraction. Example: 15 passive plus 5 gear gives 0.2.
		return (float)(this.extraHealthDropChance + this.gear_extraHealthDropChance) * 1f / 100f;
	}

	public void GiveHealthOnHit()
	{
		// A zero or negative total gives nothing and shows nothing.
		int amount = this.healthOnHit + this.gear_healthOnHit;
		if (amount > 0)
		{
			// The recovered amount is added to the hero's stats tally, and hero.health rises by
			// the same amount.
			this.hero.stats.healthRecovered += amount;
			this.hero.health += amount;
			this.hero.heartSparkles.Emit(20);
			// Turning the gradient object off and then on in the same call makes Unity run its
			// disable and enable again, so whatever it does on enable repeats on every hit.
			this.hero.heartGradient.gameObject.SetActive(false);
			this.hero.heartGradient.gameObject.SetActive(true);
			// The floating text is two points smaller than the usual received-health size.
			FloatingText.CreateFloatingText(this.hero.floatingTextSpawnPoint.transform.position, "+" + amount + " Health", FloatingText.HeartColor, FloatingText.HealthReceivedFontSize - 2, this.hero);
			this.hero.ui.combatLog.AddEntryWithTextures(string.Concat(new object[]
			{
				"You recovered <color=",
				Heart.healingFontColor,
				">",
				amount,
				" health</color> for hitting an enemy."
			}), this.hero.ui.combatLog.heartTexture, null, null);
		}
	}

	public string[] UpgradeRandomPassive()
	{
		// Only indices 0 to 2 are filled. Index 0 is the headline with the amount gained, 1 is a
		// sentence with the new total or the gain, and 2 is a fixed +1 line. Index 3 stays null.
		string[] texts = new string[4];
		// passiveTypes must hold at least one entry; with none, Range(0, 0) returns 0 and the
		// index is out of range. Duplicate entries make that type more likely to be drawn.
		PassiveType passiveType = this.passiveTypes[UnityEngine.Random.Range(0, this.passiveTypes.Count)];
		switch (passiveType)
		{
		case PassiveType.CritChance:
		{
			int oldCritChance = this.critChance;
			// Integer Random.Range excludes its maximum, so the roll is 1 to 5 before it is scaled
			// by mysteryVialMultiplier. Example: a roll of 3 with a multiplier of 2 gives 6.
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			this.critChance += amount;
			// The cap applies after adding. Example: from 98, a gain of 6 stops at 100, and
			// texts[1] then reports 98% to 100%.
			if (this.critChance > 100)
			{
				this.critChance = 100;
			}
			texts[0] = "+" + amount + "% " + LanguageManager.GetString("MassiveGui_CritChance_Caps");
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Passive_CritChanceIncreasedFromAToB"));
			stringBuilder.Replace("%PERCENTAGE_A%", oldCritChance + "%");
			stringBuilder.Replace("%PERCENTAGE_B%", this.critChance + "%");
			texts[1] = stringBuilder.ToString();
			texts[2] = "+1% " + LanguageManager.GetString("MassiveGui_CritChance_Caps");
			// Records the gain for the caller. Every case overwrites this value, so it has to be
			// read before the next upgrade.
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.ExtraCoins:
			// Coin, soul and health-based passives grow by exactly the multiplier, with no roll
			// and no cap.
			this.extraCoins += this.hero.mysteryVialMultiplier;
			texts[0] = string.Concat(new object[]
			{
				"+",
				this.hero.mysteryVialMultiplier,
				" ",
				LanguageManager.GetString("MassiveGui_CoinFind_Caps")
			});
			// A total of exactly 1 uses the singular sentence, and any other total uses the
			// %NUMBER% template.
			if (this.extraCoins == 1)
			{
				texts[1] = LanguageManager.GetString("Passive_EnemiesWillNowDropAnExtraCoin");
			}
			else
			{
				texts[1] = LanguageManager.GetString("Passive_EnemiesNowDropXExtraCoins").Replace("%NUMBER%", this.extraCoins.ToString());
				// For Russian, a second placeholder is filled with a coin word chosen from
				// extraCoins, so the word matches the number.
				if (LanguageManager.Global.currentLanguage == Language.Russian)
				{
					StringBuilder coinStringBuilder = new StringBuilder();
					coinStringBuilder.Append(texts[1]);
					coinStringBuilder.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(this.extraCoins));
					texts[1] = coinStringBuilder.ToString();
				}
			}
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_CoinFind_Caps");
			this.purpleSoulsToSpawn = this.hero.mysteryVialMultiplier;
			break;
		case PassiveType.ExtraHealthDropChance:
		{
			// Health drop chance and stun reduction grow by a fixed 5 points per multiplier step
			// and are capped at 100. Example: a multiplier of 3 adds 15.
			int amount = 5 * this.hero.mysteryVialMultiplier;
			this.extraHealthDropChance += amount;
			if (this.extraHealthDropChance > 100)
			{
				this.extraHealthDropChance = 100;
			}
			texts[0] = "+" + amount + "% " + LanguageManager.GetString("MassiveGui_HealthFind_Caps");
			texts[1] = LanguageManager.GetString("Passive_EnemiesNowHaveExtraHealthDropChance").Replace("%PERCENTAGE%", this.extraHealthDropChance.ToString() + "%");
			texts[2] = "+1% " + LanguageManager.GetString("MassiveGui_HealthFind_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.ExtraSouls:
			this.extraSouls += this.hero.mysteryVialMultiplier;
			// These soul texts are fixed English strings and are not looked up through
			// LanguageManager.
			texts[0] = "+" + this.hero.mysteryVialMultiplier + " Soul Find";
			if (this.extraSouls == 1)
			{
				texts[1] = "Enemies now possess an extra soul!";
			}
			else
			{
				texts[1] = "Enemies now possess " + this.extraSouls + " extra souls!";
			}
			texts[2] = "+1 Soul Find";
			this.purpleSoulsToSpawn = this.hero.mysteryVialMultiplier;
			break;
		case PassiveType.ReducedStunDuration:
		{
			int amount = 5 * this.hero.mysteryVialMultiplier;
			this.reducedStunDuration += amount;
			if (this.reducedStunDuration > 100)
			{
				this.reducedStunDuration = 100;
			}
			texts[0] = "-" + amount + "% " + LanguageManager.GetString("Passive_StunDuration");
			texts[1] = LanguageManager.GetString("Passive_StunAndFlinchDurationsNowXShorter").Replace("%PERCENTAGE%", this.reducedStunDuration.ToString() + "%");
			texts[2] = "+1% " + LanguageManager.GetString("MassiveGui_ReducedStunDuration_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.FireResistance:
		{
			// Resistances use the same 1-to-5 roll times the multiplier and have no cap. texts[1]
			// reports the gain, not the new total.
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			this.fireResistance += amount;
			texts[0] = "+" + amount + " " + LanguageManager.GetString("MassiveGui_FireResistance_Caps");
			texts[1] = LanguageManager.GetString("Passive_YourFireResistanceIncreasedByX").Replace("%NUMBER%", amount.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_FireResistance_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.LightningResistance:
		{
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			this.lightningResistance += amount;
			texts[0] = "+" + amount + " " + LanguageManager.GetString("MassiveGui_LightningResistance_Caps");
			texts[1] = LanguageManager.GetString("Passive_YourLightningResistanceIncreasedByX").Replace("%NUMBER%", amount.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_LightningResistance_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.PhysicalResistance:
		{
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			this.physicalResistance += amount;
			texts[0] = "+" + amount + " " + LanguageManager.GetString("MassiveGui_PhysicalResistance_Caps");
			texts[1] = LanguageManager.GetString("Passive_YourPhysicalResistanceIncreasedByX").Replace("%NUMBER%", amount.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_PhysicalResistance_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.HealthOnHit:
			this.healthOnHit += this.hero.mysteryVialMultiplier;
			texts[0] = "+" + this.hero.mysteryVialMultiplier + " Health Steal";
			// The sentence shows only the passive total; gear_healthOnHit is added on top when
			// GiveHealthOnHit runs.
			texts[1] = "Hitting an enemy now gives you +" + this.healthOnHit + " health!";
			texts[2] = "+1 Health Steal";
			this.purpleSoulsToSpawn = this.hero.mysteryVialMultiplier;
			break;
		case PassiveType.HealthRegen:
			this.healthRegen += this.hero.mysteryVialMultiplier;
			texts[0] = string.Concat(new object[]
			{
				"+",
				this.hero.mysteryVialMultiplier,
				" ",
				LanguageManager.GetString("MassiveGui_HealthRegen_Caps")
			});
			texts[1] = LanguageManager.GetString("Passive_YourHealthRegenIsNowX").Replace("%NUMBER%", this.healthRegen.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_HealthRegen_Caps");
			this.purpleSoulsToSpawn = this.hero.mysteryVialMultiplier;
			break;
		case PassiveType.HealthOnKill:
			this.healthOnKill += this.hero.mysteryVialMultiplier;
			texts[0] = string.Concat(new object[]
			{
				"+",
				this.hero.mysteryVialMultiplier,
				" ",
				LanguageManager.GetString("MassiveGui_HealthOnKill_Caps")
			});
			texts[1] = LanguageManager.GetString("Passive_YourHealthOnKillIsNowX").Replace("%NUMBER%", this.healthOnKill.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_HealthOnKill_Caps");
			this.purpleSoulsToSpawn = this.hero.mysteryVialMultiplier;
			break;
		case PassiveType.ResistAll:
		{
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			// resistAll is stored apart from the single resistances, and this class never folds it
			// into them.
			this.resistAll += amount;
			texts[0] = "+" + amount + " " + LanguageManager.GetString("Passive_ResistAll");
			texts[1] = LanguageManager.GetString("Passive_AllYourResistancesIncreasedByX").Replace("%NUMBER%", amount.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("Passive_ResistAll");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		case PassiveType.AcidResistance:
		{
			int amount = UnityEngine.Random.Range(1, 6) * this.hero.mysteryVialMultiplier;
			this.acidResistance += amount;
			texts[0] = "+" + amount + " " + LanguageManager.GetString("MassiveGui_AcidResistance_Caps");
			texts[1] = LanguageManager.GetString("Passive_YourAcidResistanceIncreasedByX").Replace("%NUMBER%", amount.ToString());
			texts[2] = "+1 " + LanguageManager.GetString("MassiveGui_AcidResistance_Caps");
			this.purpleSoulsToSpawn = amount;
			break;
		}
		}
		return texts;
	}

	public Hero hero;

	/// <summary>
	/// The amount gained by the most recent UpgradeRandomPassive call.
	/// </summary>
	public int purpleSoulsToSpawn;

	/// <summary>
	/// The pool each upgrade type is drawn from, picked uniformly by index.
	/// </summary>
	public List<PassiveType> passiveTypes = new List<PassiveType>();

	/// <summary>
	/// Permanent totals raised by upgrades. critChance, extraHealthDropChance and
	/// reducedStunDuration are capped at 100 whenever they are raised.
	/// </summary>
	public int critChance;

	public int extraCoins;

	public int extraHealthDropChance;

	public int extraSouls;

	public int reducedStunDuration;

	public int acidResistance;

	public int fireResistance;

	public int lightningResistance;

	public int physicalResistance;

	public int resistAll;

	public int healthOnHit;

	public int healthRegen;

	public int healthOnKill;

	/// <summary>
	/// The probability that GetRandomRarityNumber climbs one more step. It is compared against a
	/// roll from 0 to 1.
	/// </summary>
	public float rarityChance;

	/// <summary>
	/// These totals are rebuilt from scratch by UpdateGearAmounts, so hand edits last only until
	/// its next call. gear_maxHealth is also the amount that call subtracts from hero.maxHealth.
	/// </summary>
	public int gear_baseDamage;

	public int gear_maxHealth;

	public int gear_movementSpeed;

	public int gear_explosionDamage;

	public int gear_meleeDamage;

	public int gear_axeDamage;

	public int gear_emeraldDaggerDamage;

	public int gear_flamethrowerDamage;

	public int gear_grenadeDamage;

	public int gear_iceWandDamage;

	public int gear_katanaDamage;

	public int gear_rocketLauncherDamage;

	public int gear_spikedClubDamage;

	public int gear_bowDamage;

	public int gear_critChance;

	public int gear_extraCoins;

	public int gear_extraHealthDropChance;

	public int gear_extraSouls;

	public int gear_reducedStunDuration;

	public int gear_acidResistance;

	public int gear_fireResistance;

	public int gear_lightningResistance;

	public int gear_physicalResistance;

	public int gear_resistAll;

	public int gear_healthOnHit;

	public int gear_healthRegen;

	public int gear_healthOnKill;
}
