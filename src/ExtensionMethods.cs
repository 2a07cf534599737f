/*
 * Fills the %GERMAN_YOUR% placeholder with the male or female German form, chosen by the weapon's
 * germanGender; other languages or genders leave the placeholder untouched.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class ExtensionMethods {

	public static void ReplaceGermanYourForWeapon(this StringBuilder sb, Weapon2 weapon){
		if (LanguageManager.Global.currentLanguage == Language.German){
			if (weapon.germanGender == Gender.Male){
				sb.Replace("%GERMAN_YOUR%", "Dein");
			} else if (weapon.germanGender == Gender.Female){
				sb.Replace("%GERMAN_YOUR%", "Deine");
			}
		}
	}
}
