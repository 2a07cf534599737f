/*
 * Gives the localized challenge label, looked up again on every read.
 */
using UnityEngine;

public class StringManager : MonoBehaviour
{
    public static string Challenge { get { return LanguageManager.GetString("StringManager_Challenge"); } }
}
