/*
 * Deactivates this object during `LateUpdate` whenever the `massiveGui` object is inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class MassiveGuiRightPanelCanvasText : MonoBehaviour
{
	public MassiveGui massiveGui;

	public void LateUpdate()
	{
		if (!this.massiveGui.gameObject.activeSelf)
		{
			this.gameObject.SetActive(false);
		}
	}
}
