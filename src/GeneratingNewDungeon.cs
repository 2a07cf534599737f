using UnityEngine;

/// <summary>
/// The "generating new dungeon" loading text. ShowText turns it on when a new dungeon is about to
/// be built; HideText turns it off once the loading bar is done. The component stays on its
/// object and shows or hides the text object it holds.
/// </summary>
public class GeneratingNewDungeon : MonoBehaviour
{
    public static GeneratingNewDungeon Global;

    public GameObject text;

    public void Awake()
    {
        Global = this;
    }

    public static void ShowText()
    {
        if (Global != null)
        {
            Global.text.SetActive(true);
        }
    }

    public static void HideText()
    {
        if (Global != null)
        {
            Global.text.SetActive(false);
        }
    }
}
