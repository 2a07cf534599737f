/*
 * In Start, saves the text's colour and makes the text invisible. After a quarter of duration,
 * ShowText starts a timer of the full duration and sets showing.
 */
using UnityEngine;

public class LoadingTextAndroid : MonoBehaviour {

	public GUIText text;
	
	public SmoothStepHelper ssh;
	public Color origColor;
	public float duration;
	public bool showing;

	public void Start () {
		this.origColor = this.text.color;
		Color c = this.text.color;
		c.a = 0;
		this.text.color = c;
		Invoke("ShowText", this.duration * 0.25f);
	}

	public void ShowText () {
		this.ssh = SmoothStepHelper.CreateWithDuration(this.duration);
		this.showing = true;
	}
}
