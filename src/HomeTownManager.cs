/*
 * Holds references to two town characters and flags for their visibility and story state; it has
 * no logic.
 */
using UnityEngine;

public class HomeTownManager : MonoBehaviour {
	public QuestGiver	ladyT;
	public RhinoCat		mrBigguns;
	public bool			showLadyT;
	public bool			showMrBigguns;
	public bool			biggunsNeedsLaxative;
	public bool			heroHasLaxativeForBigguns;
	public bool			biggunsIsDead;
	public bool			ladyTIsCaged;
	public bool			ladyTHasEscapedFromCage;
	public bool			ladyTHasReturnedHomeFromCage;
}
