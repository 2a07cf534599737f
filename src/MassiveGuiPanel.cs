/*
 * Holds inspector references to a panel's background, four borders and four shadows; it has no
 * behaviour of its own.
 */
using UnityEngine;

public class MassiveGuiPanel : MonoBehaviour
{
	public MassiveGui massiveGui;
	public GUITexture background;
	public GUITexture borderTop;
	public GUITexture borderRight;
	public GUITexture borderBottom;
	public GUITexture borderLeft;
	public GUITexture shadowTop;
	public GUITexture shadowRight;
	public GUITexture shadowBottom;
	public GUITexture shadowLeft;
}
