/*
 * Fades a single bolt sprite out over 0.7 seconds, then destroys it.
 */
using UnityEngine;

public class LightningBolt : MonoBehaviour {

	public GameObject middle;
	public SpriteRenderer spriteRenderer;

	public float startTime;
	public float endTime;

	
	public void Start () {
		this.startTime = Time.time;
		this.endTime = this.startTime + 0.7f;
	}
	
	public void Update () {
		if (Time.time >= this.endTime) {
			Destroy(gameObject);
		} else {
			Color c = this.spriteRenderer.color;
			// Alpha eases from 0.9 to 0 as the elapsed fraction of 0.7 seconds goes from 0 to 1;
			// for example, 0.35 seconds in gives 0.45.
			c.a = Mathf.SmoothStep(0.9f, 0, (Time.time - this.startTime) / (this.endTime - this.startTime));
			this.spriteRenderer.color = c;
		}
	}
}
