/*
 * Guard fills three conversation lines from localized strings at Start. While its conversation is
 * enabled it faces the hero; otherwise it faces a target object.
 */
using UnityEngine;

[System.Serializable]
public class Guard : NPC {
	public Conversation conversation;
	public ObjectAlwaysFacesObject objectAlwaysFacesObject;
	public ObjectAlwaysFacesHero objectAlwaysFacesHero;

	public GameObject fakeObject;

	private void Start() {
		// The conversation needs at least three sentences.
		conversation.sentences[0].words = LanguageManager.GetString("Guard_ItsDangerousOutThere");
		conversation.sentences[1].words = LanguageManager.GetString("Guard_IHopeYouKnowHowToUseYourShield");
		conversation.sentences[2].words = LanguageManager.GetString("Guard_AndRemember");
	}

	/// <summary>
	/// Makes a target one world unit to the right, as a sibling of the guard, and aims the facing
	/// component at it.
	/// </summary>
	public void CreateFakeObjectToLookAt() {
		fakeObject = new GameObject();
		fakeObject.name = "Gaurd's Fake Object";
		fakeObject.transform.position = transform.position + new Vector3(1, 0, 0);
		fakeObject.transform.parent = transform.parent;
		GetComponent<ObjectAlwaysFacesObject>().targetObject = fakeObject;
	}
	
	public void Update() {
		// The swap happens once, when the conversation turns on; later frames do nothing until it
		// turns off.
		if (conversation.enabled) {
			if (objectAlwaysFacesObject.enabled) {
				objectAlwaysFacesObject.enabled = false;
				objectAlwaysFacesHero.enabled = true;
				return;
			}
		} else if (objectAlwaysFacesObject != null && !objectAlwaysFacesObject.enabled) {
			objectAlwaysFacesObject.enabled = true;
			objectAlwaysFacesHero.enabled = false;
		}
	}
}
