/*
 * Holds references to a GUIText and a canvas Text. Awake does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontChanger : MonoBehaviour
{
	private void Awake()
	{
	}

	[Header("Font Changer")]
	public GUIText thisGuiText;

	public Text thisCanvasText;
}
