/*
 * Flashes a red overlay by setting its alpha to aStart and fading it to 0 over 2 s, then
 * deactivating it. An aStart of 0 is treated as unset and replaced with a default.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour {
	
	public SmoothStepHelper ssh;
	
	public GUITexture redTexture;
	public float aStart;
	
	[Header("TapTap")]
	public Color taptapColor;

	public void Indicate () {
		
		if( aStart == 0 )
		{
			aStart = 0.6431373f;
		}
		
		this.ssh = SmoothStepHelper.CreateWithDuration(2.0f);
		
		Color c = redTexture.color;
		c.a = aStart;
		redTexture.color = c;
		
		this.gameObject.SetActive(true);
	}
	
	public void Update () {
		
		Color c = redTexture.color;
		c.a = Mathf.SmoothStep(aStart, 0, ssh.GetPercentage());
		redTexture.color = c;
		
		if (ssh.IsDone()) {
			this.gameObject.SetActive(false);
		}
	}
}
