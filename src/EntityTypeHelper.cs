/*
 * Converts monster types, weapon types and pickup tags into the shared EntityType enum; each
 * method starts at EntityType.Null and returns it unchanged for any input it does not list.
 */
using UnityEngine;

public class EntityTypeHelper {
	
	public static EntityType GetEntityTypeFromMonsterType(MonsterType monsterType){
		
		EntityType entityType = EntityType.Null;
		
		switch(monsterType){
		// Each listed monster maps to the entity value of the same name.
		case MonsterType.Archer:
			entityType = EntityType.Archer;
			break;
		case MonsterType.Conductor: 
			entityType = EntityType.Conductor;
			break;
		case MonsterType.FireMage: 
			entityType = EntityType.FireMage;
			break;
		case MonsterType.Ogre: 
			entityType = EntityType.Ogre;
			break;
		case MonsterType.Zaerie: 
			entityType = EntityType.Zaerie;
			break;
		case MonsterType.Leaper: 
			entityType = EntityType.Leaper;
			break;
		case MonsterType.FlailKnight: 
			entityType = EntityType.FlailKnight;
			break;
		case MonsterType.Feeler: 
			entityType = EntityType.Feeler;
			break;
		case MonsterType.Bloat: 
			entityType = EntityType.Bloat;
			break;
		}
		
		return entityType;
	}
	
	public static EntityType GetEntityTypeFromWeaponType(WeaponType wType){
		
		EntityType entityType = EntityType.Null;
		
		switch(wType){
		case WeaponType.Axe:
			entityType = EntityType.Axe;
			break;
		// Two weapon names differ from their entity values: BaseballGrenade becomes Grenades and
		// MrBiggunsWeapon becomes MrBigguns.
		case WeaponType.BaseballGrenade: 
			entityType = EntityType.Grenades;
			break;
		case WeaponType.EmeraldDagger: 
			entityType = EntityType.EmeraldDagger;
			break;
		case WeaponType.Flamethrower: 
			entityType = EntityType.Flamethrower;
			break;
		case WeaponType.IceWand: 
			entityType = EntityType.IceWand;
			break;
		case WeaponType.Katana: 
			entityType = EntityType.Katana;
			break;
		case WeaponType.MrBiggunsWeapon: 
			entityType = EntityType.MrBigguns;
			break;
		case WeaponType.RocketLauncher: 
			entityType = EntityType.RocketLauncher;
			break;
		case WeaponType.SpikedClub: 
			entityType = EntityType.SpikedClub;
			break;
		}
		
		return entityType;
	}
	
	/// <summary>
	/// go is dereferenced directly, so a null reference throws.
	/// </summary>
	public static EntityType GetEntityTypeFromGameObjectTag(GameObject go){
		
		EntityType entityType = EntityType.Null;
		
		// Only the HealthPotion and AntiStunPotion tags are recognised; the first match wins and
		// any other tag yields Null.
		if (go.CompareTag("HealthPotion")){
			entityType = EntityType.HealthPotion;
		}
		else if (go.CompareTag("AntiStunPotion")){
			entityType = EntityType.AntiStunPotion;
		}

		return entityType;
	}

}
