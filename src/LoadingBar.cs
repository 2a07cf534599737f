/*
 * In Awake the canvas bar starts at zero width. SetBarSize only hides the bar, together with the
 * new-dungeon text and this object.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {

	public RoomCreator roomCreator;
	public GUITexture bar;
	public RectTransform canvasBar;
	public bool useCanvas;
		
	public void Awake () {
		Vector3 v = this.canvasBar.localScale;
		v.x = 0;
		this.canvasBar.localScale = v;
	}

	public void SetBarSize () {
		Hide();
	}
	
	public void Hide () {
		GeneratingNewDungeon.HideText();
		this.canvasBar.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
}
