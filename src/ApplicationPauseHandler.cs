/*
 * Latches needToPause to true when the app is paused or loses focus; nothing here ever resets it.
 */
using UnityEngine;

public class ApplicationPauseHandler : MonoBehaviour
{
    public bool needToPause = false;

    void OnApplicationPause(bool appIsPaused) 
    {
        if (appIsPaused)
        {
            needToPause = true;
        }
    }

    void OnApplicationFocus(bool appHasFocus) 
    {
        if (appHasFocus == false)
        {
            needToPause = true;
        }
    }
}
