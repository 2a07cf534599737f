/*
 * Shows a two-step item pickup scene and then hands control back to the hero. Step 0 pans the
 * camera to a point between the hero and the held item and shows the first line. Step 1 shows the
 * second line. Any call after that ends the scene. When it finishes, the laxative is removed and
 * the hero's item is re-initialised at once. The objective text changes only after a delay.
 */
using UnityEngine;
using System;

[Serializable]
public class HeroGotLaxativeCC : CutsceneController {
	
	public Laxative laxative;
	
	public override int GetTotalSequences() {
		return 2;
	}
	
	public override void BeginNextSequence() {
		sequence++;
		
		// Steps run from 0 to GetTotalSequences() - 1, which is 0 and 1 here. The next call after
		// step 1 ends the scene instead of playing another step.
		if (sequence > totalSequences - 1) {
			EndScene();
			return;
		} 
		
		if (sequence == 0) {
			// The midpoint of the two positions. For example, a hero at x = 0 holding an item at x
			// = 2 gives an anchor at x = 1.
			anchor.transform.position = (hero.transform.position + hero.itemGet.transform.position) / 2;
			cutscene.PanToTarget(anchor, 7.0f, 1.0f);
			cutscene.SetTalkingPoint(null);
			this.subtitle = LanguageManager.GetString("Cutscene_YouGotTheLaxative");
			UpdateCutscene();
		}
		else if (sequence == 1) {
			this.subtitle = LanguageManager.GetString("Cutscene_HopefullyThisWillHelpMrBigguns");
			UpdateCutscene();
		}
	}

	public override void Finish () {
		RestoreControlToHero();
		// The delay is twice BigBlackScreenOverlay.quickCutsceneDuration plus 0.25 s. With a
		// duration of 0.5, UpdateObjective would run 1.25 s after Finish.
		base.Invoke("UpdateObjective", BigBlackScreenOverlay.quickCutsceneDuration * 2.0f + 0.25f);
	}
	
	public void RestoreControlToHero() {
		UnityEngine.Object.Destroy(laxative.gameObject);
		hero.itemGet.ReturnToNormal();
		hero.inventory.equippedItem.Init(hero);
	}
	
	public void UpdateObjective () {
		hero.ui.collectablesText.SetInstructionText( LanguageManager.GetString("Cutscene_Instructions_GiveTheLaxtiveToMrBigguns") );
		hero.ui.heroCollectablesInstructions.ChangeBackgroundFromBlueToBlack();
	}
}
