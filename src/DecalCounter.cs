/*
 * Each frame, shows the number of decals tracked by the current level's room. It skips the update
 * while there is no current level container.
 */
using UnityEngine;

public class DecalCounter : MonoBehaviour {
	
	public LevelCreator levelCreator;
	
	public void Update () {
		if( levelCreator.currentLevelContainer ) {
			this.GetComponent<GUIText>().text = "Decals: " + levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>().decals.Count;
		}
	}
}
