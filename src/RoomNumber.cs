using UnityEngine;

/// <summary>
/// A HUD label (room name, challenge info) whose GUIText sits on a background texture; callers
/// resize the background to fit the text.
/// </summary>
public class RoomNumber : MonoBehaviour
{
    public GUITexture background;

    public GUITexture GetBackground()
    {
        return background;
    }
}
