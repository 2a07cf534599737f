/*
 * Provides shared input helpers and action-name strings. CycleWeaponUp and CycleWeaponDown fire on
 * the previous-item or next-item action, or on the scroll wheel when the hero can use the
 * keyboard. The tutorial counts these calls for its weapon-switch step.
 */
using UnityEngine;

public class UserInput : MonoBehaviour
{
	public static string MoveLeft = "Move Left";
	public static string MoveRight = "Move Right";
	public static string Jump = "Jump";
	public static string Attack = "Attack";
	public static string Block = "Block";
	public static string Interact = "Interact";

	public static string EquipWeapon1 = "Equip Weapon #1";
	public static string EquipWeapon2 = "Equip Weapon #2";
	public static string EquipWeapon3 = "Equip Weapon #3";
	public static string EquipWeapon4 = "Equip Weapon #4";

	public static float Wheel()
	{
		// Unity's scroll axis is positive when scrolling up, negative when scrolling down, and
		// zero when the wheel is still.
		return Input.GetAxis("Mouse ScrollWheel");
	}

	public static bool CycleWeaponUp( Hero hero )
	{
		return HeroInput.GetActionDown( MimAction.PrevItem, hero ) || (hero.CanUseKeyboard() && Wheel() > 0);
	}

	public static bool CycleWeaponDown( Hero hero )
	{
		return HeroInput.GetActionDown( MimAction.NextItem, hero ) || (hero.CanUseKeyboard() && Wheel() < 0 );
	}
}
