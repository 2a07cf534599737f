/*
 * Shows the room title card on entering a room. Show picks the title and optional subtitle, sets
 * their colors, starts every element transparent, and Update fades them in over 1 second. When the
 * fade-in finishes, Hide is scheduled 1.8 seconds later and fades everything out over 1.1 seconds,
 * after which the object deactivates. The component disables itself between fades and Show or Hide
 * re-enable it, so Update only runs while a fade is in progress.
 */
using System;
using System.Text;
using UnityEngine;

public class BigRoomText : MonoBehaviour
{
	public void Show()
	{
		if (this.levelCreator == null)
		{
			this.levelCreator = LevelCreator.GetLevelCreator();
		}
		LevelCreatorRoom component = this.levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>();
		int currentRoomNumber = this.levelCreator.GetCurrentRoomNumber();
		// Home gets its own title; every other room uses the localized pattern with its room
		// number filled in.
		if (component.roomName == "Home")
		{
			this.roomText.text = LanguageManager.GetString("Room_Home");
		}
		else
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(LanguageManager.GetString("Room_RoomAndNumber"));
			stringBuilder.Replace("%NUMBER%", currentRoomNumber.ToString());
			this.roomText.text = stringBuilder.ToString();
		}
		this.roomTextShadow.text = this.roomText.text;
		// Subtitle choice: a named room other than Home shows its localized name in the room's
		// colors. Unnamed room 1 shows the welcome text in white on the title's background color.
		// Any other room hides the subtitle.
		if (component.roomName.Length > 0 && component.roomName != "Home")
		{
			this.subtitle.text = LanguageManager.GetLocalisedRoomNameFromEnglishRoomName(component.roomName);
			this.subtitleColor = component.subtitleTextColor;
			this.subtitleShadow.text = this.subtitle.text;
			this.subtitleBackgroundColor = component.subtitleBackgroundColor;
			this.subtitle.gameObject.SetActive(true);
		}
		else if (currentRoomNumber == 1)
		{
			this.subtitle.text = LanguageManager.GetString("Room_WelcomeToTheDungeon");
			this.subtitleColor = Color.white;
			this.subtitleShadow.text = this.subtitle.text;
			this.subtitleBackgroundColor = this.roomTextBackgroundColor;
			this.subtitle.gameObject.SetActive(true);
		}
		else
		{
			this.subtitle.gameObject.SetActive(false);
		}
		// Colors are applied here at alpha 0; the matching color fields keep the target alpha that
		// Update fades toward.
		this.roomText.color = this.roomTextColor;
		Color color = this.roomText.color;
		color.a = 0f;
		this.roomText.color = color;
		this.subtitle.color = this.subtitleColor;
		Color color2 = this.subtitle.color;
		color2.a = 0f;
		this.subtitle.color = color2;
		this.subtitleBackground.color = this.subtitleBackgroundColor;
		Color color3 = this.subtitleBackground.color;
		color3.a = 0f;
		this.subtitleBackground.color = color3;
		this.isShowing = true;
		this.ssh = SmoothStepHelperRealTime.CreateWithDuration(1f);
		base.GetComponent<BigRoomText>().enabled = true;
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		this.isShowing = false;
		this.ssh = SmoothStepHelperRealTime.CreateWithDuration(1.1f);
		base.GetComponent<BigRoomText>().enabled = true;
	}

	public void Update()
	{
		float percentage = this.ssh.GetPercentage();
		if (this.isShowing)
		{
			Color color = this.roomText.color;
			// Each element eases from 0 to its own target alpha; a target of 0.8 is at 0.4
			// halfway, since SmoothStep is symmetric.
			color.a = Mathf.SmoothStep(0f, this.roomTextColor.a, percentage);
			this.roomText.color = color;
			Color color2 = this.roomTextShadow.color;
			color2.a = Mathf.SmoothStep(0f, this.roomTextShadowColor.a, percentage);
			this.roomTextShadow.color = color2;
			Color color3 = this.roomTextBackground.color;
			color3.a = Mathf.SmoothStep(0f, this.roomTextBackgroundColor.a, percentage);
			this.roomTextBackground.color = color3;
			Color color4 = this.subtitle.color;
			color4.a = Mathf.SmoothStep(0f, this.subtitleColor.a, percentage);
			this.subtitle.color = color4;
			Color color5 = this.subtitleShadow.color;
			color5.a = Mathf.SmoothStep(0f, this.subtitleShadowColor.a, percentage);
			this.subtitleShadow.color = color5;
			Color color6 = this.subtitleBackground.color;
			color6.a = Mathf.SmoothStep(0f, this.subtitleBackgroundColor.a, percentage);
			this.subtitleBackground.color = color6;
		}
		else
		{
			// Fade-out mirrors the fade-in, going from each target alpha down to 0.
			Color color7 = this.roomText.color;
			color7.a = Mathf.SmoothStep(this.roomTextColor.a, 0f, percentage);
			this.roomText.color = color7;
			Color color8 = this.roomTextShadow.color;
			color8.a = Mathf.SmoothStep(this.roomTextShadowColor.a, 0f, percentage);
			this.roomTextShadow.color = color8;
			Color color9 = this.roomTextBackground.color;
			color9.a = Mathf.SmoothStep(this.roomTextBackgroundColor.a, 0f, percentage);
			this.roomTextBackground.color = color9;
			Color color10 = this.subtitle.color;
			color10.a = Mathf.SmoothStep(this.subtitleColor.a, 0f, percentage);
			this.subtitle.color = color10;
			Color color11 = this.subtitleShadow.color;
			color11.a = Mathf.SmoothStep(this.subtitleShadowColor.a, 0f, percentage);
			this.subtitleShadow.color = color11;
			Color color12 = this.subtitleBackground.color;
			color12.a = Mathf.SmoothStep(this.subtitleBackgroundColor.a, 0f, percentage);
			this.subtitleBackground.color = color12;
		}
		// The full sequence takes 1 second in, a 1.8-second hold and 1.1 seconds out, about 3.9
		// seconds.
		if (this.ssh.IsDone())
		{
			if (this.isShowing)
			{
				base.Invoke("Hide", 1.8f);
			}
			else
			{
				base.gameObject.SetActive(false);
			}
			base.GetComponent<BigRoomText>().enabled = false;
		}
	}

	public GUIText roomText;

	public GUIText roomTextShadow;

	public GUITexture roomTextBackground;

	public GUIText subtitle;

	public GUIText subtitleShadow;

	public GUITexture subtitleBackground;

	public bool isShowing;

	public SmoothStepHelperRealTime ssh;

	/// <summary>
	/// The alpha of each of these colors is the level its element fades to.
	/// </summary>
	public Color roomTextColor;

	public Color roomTextShadowColor;

	public Color roomTextBackgroundColor;

	public Color subtitleColor;

	public Color subtitleShadowColor;

	public Color subtitleBackgroundColor;

	public LevelCreator levelCreator;
}
