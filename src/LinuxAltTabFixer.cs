/*
 * When the window loses focus, this stops game time, releases the cursor lock and shows the
 * cursor; when focus returns, it restores time, relocks the cursor and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LinuxAltTabFixer : MonoBehaviour {
	[Header("Linux Alt-tab fixer")]
	public Hero hero;

	void OnApplicationFocus(bool windowHasFocus) {
		if (windowHasFocus) {
			Time.timeScale = 1f;
			CursorManager.LockCursorToWindow(true);
			Cursor.visible = false;
		} else {
			Time.timeScale = 0f;
			CursorManager.LockCursorToWindow(false);
			Cursor.visible = true;
		}
	}
}
