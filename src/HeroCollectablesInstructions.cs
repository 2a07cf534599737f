/*
 * Runs a 0.75-second colour transition on an instruction label. ChangeBackgroundFromBlueToBlack
 * sets the starting colours, creates the timer and enables the component. Update then blends the
 * background from blue to black and the text from black to white, and disables the component when
 * the timer finishes.
 */
using UnityEngine;

public class HeroCollectablesInstructions : MonoBehaviour {
	
	public Color blue;
	public Color black;
	public GUITexture background;
	public SmoothStepHelper ssh;
	public Hero hero;
	
	void Awake () {
		GUIText guiText = this.GetComponent<GUIText>();
		guiText.pixelOffset = new Vector2(guiText.pixelOffset.x, guiText.pixelOffset.y - 2);
	}
	
	public void ChangeBackgroundFromBlueToBlack () {
		this.background.color = this.blue;
		this.GetComponent<GUIText>().color = Color.black;
		this.ssh = SmoothStepHelper.CreateWithDuration(0.75f);
		this.GetComponent<HeroCollectablesInstructions>().enabled = true;
		this.hero.ui.vm.PlaySoundEffect(this.hero.ui.newObjectiveSound);
	}
	
	public void Update () {
		// Relies on ssh having been created by ChangeBackgroundFromBlueToBlack before the
		// component was enabled.
		float value = Mathf.SmoothStep(0,1,this.ssh.GetPercentage());
		this.background.color = Color.Lerp(this.blue,this.black,value);
		this.GetComponent<GUIText>().color = Color.Lerp(Color.black,Color.white,value);
		if (this.ssh.IsDone()) {
			this.GetComponent<HeroCollectablesInstructions>().enabled = false;
		}
	}
	
}
