/*
 * Fades an equipment pop-up's texts, background and icon to transparent over 0.75 seconds, then
 * hides the pop-up. FadeOut starts the timer and enables the component so that Update runs.
 * StopFading cancels a fade, restores the resting alphas and shows the pop-up again.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroEquipmentTextFadeOut : MonoBehaviour {
	
	public List<GUIText> guiTexts = new List<GUIText>();
	public SmoothStepHelperRealTime ssh;
	public GUITexture bg;
	public GUITexture icon;
	
	public void FadeOut () {
		// Cancels pending Invoke calls on this component. A fade already in progress is not
		// restarted, so repeated calls do not extend it.
		this.CancelInvoke();
		if (this.ssh == null || this.ssh.IsDone()) {
			this.ssh = SmoothStepHelperRealTime.CreateWithDuration(0.75f);
			this.GetComponent<HeroEquipmentTextFadeOut>().enabled = true;
		}
	}
	
	public void Update () {
		float percentage = this.ssh.GetPercentage();
		float alpha = Mathf.SmoothStep(1,0,percentage);
		for (int i=0; i<this.guiTexts.Count; i++) {
			GUIText guiText = this.guiTexts[i];
			Color newGuiTextColor = guiText.color;
			newGuiTextColor.a = alpha;
			guiText.color = newGuiTextColor;
		}
		Color newGuiTextureColor = this.bg.color;
		// The background and icon fade from their resting alphas of 0.3922 and 0.5, the same
		// values set by StopFading and HeroEquipmentText.OnEnable.
		newGuiTextureColor.a = Mathf.SmoothStep(0.3922f,0,percentage);
		this.bg.color = newGuiTextureColor;
		Color newIconColor = this.icon.color;
		newIconColor.a = Mathf.SmoothStep(0.5f,0,percentage);
		this.icon.color = newIconColor;
		if (Time.time >= this.ssh.endTime) {
			this.GetComponent<HeroEquipmentTextFadeOut>().enabled = false;
			this.gameObject.SetActive(false);
		}
	}
	
	public void StopFading () {
		this.GetComponent<HeroEquipmentTextFadeOut>().enabled = false;
		// Clearing ssh lets the next FadeOut start a fresh timer.
		this.ssh = null;
		for (int i=0; i<this.guiTexts.Count; i++) {
			GUIText guiText = this.guiTexts[i];
			Color newGuiTextColor = guiText.color;
			newGuiTextColor.a = 1;
			guiText.color = newGuiTextColor;
		}
		Color newGuiTextureColor = this.bg.color;
		newGuiTextureColor.a = 0.3922f;
		this.bg.color = newGuiTextureColor;
		Color newIconColor = this.icon.color;
		newIconColor.a = 0.5f;
		this.icon.color = newIconColor;
		this.gameObject.SetActive(true);
	}

}
