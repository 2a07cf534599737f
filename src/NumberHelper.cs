/*
 * Formats an int with a thousands separator chosen by the current language. It uses "," for
 * English, Japanese, Spanish and any unlisted language, "." for German, Italian, PortugueseBrazil
 * and Turkish, and a space for French. The sign is removed first and put back in front. Numbers of
 * three digits or fewer get no separator.
 */
using UnityEngine;

public class NumberHelper : MonoBehaviour
{
    public static string NumberFormat (int num) {
		string sign = num < 0 ? "-" : "";
		// Removes the minus sign from the decimal string so that digits can be counted; -4500
		// becomes "4500", with the sign saved separately.
		string num2 = num.ToString().TrimStart('-');

		if(num2.Length > 3) {
            string delimiter;

            switch (LanguageManager.Global.currentLanguage)
            {
                case Language.English:
                    delimiter = ",";
                    break;
                case Language.French:
                    delimiter = " ";
                    break;
                case Language.German:
                    delimiter = ".";
                    break;
                case Language.Italian:
                    delimiter = ".";
                    break;
                case Language.Japanese:
                    delimiter = ",";
                    break;
                case Language.PortugueseBrazil:
                    delimiter = ".";
                    break;
                case Language.Spanish:
                    delimiter = ",";
                    break;
                case Language.Turkish:
                    delimiter = ".";
                    break;
                default:
                    delimiter = ",";
                    break;
            }

            var newString = new System.Text.StringBuilder(sign);

            // With more than six digits, the leading group takes every digit before the last six;
            // 12345678 becomes "12,345,678".
            if (num2.Length > 6)
            {
                newString.Append(num2.Substring(0, num2.Length - 6));
                newString.Append(delimiter);
                newString.Append(num2.Substring(num2.Length - 6, 3));
                newString.Append(delimiter);
                newString.Append(num2.Substring(num2.Length - 3));
                return newString.ToString();
            }
            else
            {
                // With four to six digits there is one separator; -4500 becomes "-4,500", and
                // 123456 becomes "123,456".
                newString.Append(num2.Substring(0, num2.Length - 3));
                newString.Append(delimiter);
                newString.Append(num2.Substring(num2.Length - 3));
                return newString.ToString();
            }
		} else {
			// For example, -42 comes back as "-42".
			return sign + num2;
		}
	}
}
