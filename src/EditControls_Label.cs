/*
 * Sets its GUIText once at start to the localized stringID text.
 */
using UnityEngine;

public class EditControls_Label : MonoBehaviour
{
    public GUIText thisGuiText;
    public string stringID;

    void Start()
    {
        thisGuiText.text = LanguageManager.GetString(stringID);
    }
}
