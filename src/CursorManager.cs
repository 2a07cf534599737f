/*
 * Applies the saved lock-cursor setting. The static LockCursorToWindow sets the lock state and
 * cursor visibility. For a timer duration of 1 after Awake, each LateUpdate unlocks and relocks
 * the cursor when the setting is on, then the component disables itself.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public Timer timer = new Timer();

    public static void LockCursorToWindow(bool lockCursor)
    {
        // Locks only when a lock is requested and the saved setting allows it. Otherwise the lock
        // is released.
        if (lockCursor && SettingsManager.Global.savedSettings.lockCursorToWindow)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }

        if (SettingsManager.Global.savedSettings.lockCursorToWindow)
        {
            // The visibility ends up hidden whenever the setting is on, even when unlocking.
            Cursor.visible = true;
            Cursor.visible = false;
        }
        else
        {
            Cursor.visible = true;
        }
    }

    void Awake()
    {
        timer.SetNewDuration(1);
        enabled = true;
    }

    void LateUpdate()
    {
        if (SettingsManager.Global.savedSettings.lockCursorToWindow)
        {
            // While the timer runs, the cursor is unlocked and relocked every frame.
            LockCursorToWindow(false);
            LockCursorToWindow(true);
        }

        if (timer.IsDone)
        {
            enabled = false;
        }
    }
}
