/*
 * Holds designer toggles for which monster and trap types are allowed, and exposes a single
 * instance found through a static field or a tag lookup.
 */
using UnityEngine;

public class PrefabEnabler : MonoBehaviour {
	public static PrefabEnabler global;
	[Header("Monsters")]
	public bool allowArchers;
	public bool allowBloats;
	public bool allowConductors;
	public bool allowFeelers;
	public bool allowFireMages;
	public bool allowFlailKnights;
	public bool allowLeapers;
	public bool allowOgres;
	public bool allowZaeries;

	[Space(10)]
	[Header("Traps")]
	public bool allowAcidTraps;
	public bool allowPinwheels;
	public bool allowSpikes;



	public static PrefabEnabler Get(){
		if(global != null){
			return global;
		}
		// This fallback applies before Awake has run, and it needs an object tagged PrefabEnabler
		// to exist in the scene.
		return GameObject.FindWithTag("PrefabEnabler").GetComponent<PrefabEnabler>();
	}

	public void Awake(){
		global = GetComponent<PrefabEnabler> ();
	}
	
}
