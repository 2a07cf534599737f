/*
 * Handles a timed fade of two texts. ShowText sets the GUIText, activates both objects and fades
 * alpha 0 to 1 over one second. Update then disables the component and calls HideText 1.25 s
 * later, which fades to 0 over one second and deactivates both. The canvas text copies the GUIText
 * alpha every frame, but its string is only set once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntermissionText : MonoBehaviour
{
	private void Awake()
	{
		this.canvasText.text = LanguageManager.GetString("Intermission_YourEnemiesGrowStronger");
	}

	public void ShowText(string newString)
	{
		this.text.text = newString;
		this.ssh = SmoothStepHelper.CreateWithDuration(1f);
		this.showing = true;
		base.gameObject.SetActive(true);
		this.canvasText.gameObject.SetActive(true);
		// Re-enabling restarts Update, which drives the fade.
		base.GetComponent<IntermissionText>().enabled = true;
	}

	public void HideText()
	{
		this.ssh = SmoothStepHelper.CreateWithDuration(1f);
		this.showing = false;
		base.GetComponent<IntermissionText>().enabled = true;
	}

	public void Update()
	{
		if (this.showing)
		{
			Color color = this.text.color;
			color.a = Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage());
			this.text.color = color;
			Color color2 = this.canvasText.color;
			color2.a = this.text.color.a;
			this.canvasText.color = color2;
			if (this.ssh.IsDone())
			{
				// Invoke still fires on a disabled component, so the hide is scheduled even though
				// Update stops on the next line.
				base.Invoke("HideText", 1.25f);
				base.GetComponent<IntermissionText>().enabled = false;
				return;
			}
		}
		else
		{
			Color color3 = this.text.color;
			color3.a = Mathf.SmoothStep(1f, 0f, this.ssh.GetPercentage());
			this.text.color = color3;
			Color color4 = this.canvasText.color;
			color4.a = this.text.color.a;
			this.canvasText.color = color4;
			if (this.ssh.IsDone())
			{
				this.canvasText.gameObject.SetActive(false);
				// Deactivating the object ends the cycle until ShowText is called again.
				base.gameObject.SetActive(false);
			}
		}
	}

	public GUIText text;

	public SmoothStepHelper ssh;

	public bool showing;

	public Text canvasText;
}
