/*
 * Runs the cutscene presentation: letterbox bars, a typewriter subtitle and eased camera pans, all
 * driven by a CutsceneController subclass. StartCutscene sets up the bars. Each PanToTarget
 * enables this component, and Update then eases the camera until the SmoothStepHelper is done.
 * Each subtitle is fed to DisplayNextDialogueCharacter, which reschedules itself once per
 * character. EndCutscene fades in the overlay, and after a delay EndCutscenePart2 calls the
 * controller's Finish and hands the camera back to the hero.
 */
using UnityEngine;

public class Cutscene : MonoBehaviour
{
	public MyUI ui;
	public SmoothStepHelper ssh;
	public float origCameraSize;
	public float targetCameraSize;
	public Vector3 ccOrigPosition;
	public GUITexture blackBarTop;
	public GUITexture blackBarBottom;
	public GUIText dialogue;
	public string textToDisplay;
	public int substringPosition;
	public bool isWritingDialogue;
	public bool isPlayingEvent;
	public TalkingPoint talkingPoint;
	public CutsceneRigidbodyJumper rigidbodyJumper;
	public bool hurryUp;

	public void Awake()
	{
		ui = MyUI.GetUI();
	}

	/// <summary>
	/// Disabling the previous talking point ends its PlayVocalSource loop before the new speaker
	/// takes over.
	/// </summary>
	public void SetTalkingPoint(TalkingPoint newTalkingPoint)
	{
		if (talkingPoint != null)
			talkingPoint.enabled = false;
		talkingPoint = newTalkingPoint;
	}

	public void PlayVocalSource()
	{
		// Plays the sound at a pitch jittered between 0.9 and 1.1, then reschedules itself every
		// 0.095 s while the talking point stays enabled; disabling it is what stops the loop.
		if (talkingPoint != null && talkingPoint.vocalSource != null && talkingPoint.enabled)
		{
			talkingPoint.vocalSource.pitch = Random.Range(0.9f, 1.1f);
			ui.vm.PlaySoundEffect(talkingPoint.vocalSource);
			Invoke("PlayVocalSource", 0.095f);
		}
	}

	public void DisplayNextDialogueCharacter()
	{
		// Typewriter step: the first substringPosition characters show and the rest is wrapped in
		// a black colour tag. For "Hi", position 0 shows nothing, 1 shows "H", and 2 shows "Hi"
		// with an empty tail, which ends writing, so a text of length n takes n+1 calls. The bound
		// check keeps Substring in range.
		if (substringPosition <= textToDisplay.Length)
		{
			string substring = textToDisplay.Substring(0, substringPosition);
			string invisibleSubstring = textToDisplay.Substring(substring.Length);
			dialogue.text = substring + "<color=black>" + invisibleSubstring + "</color>";
			substringPosition++;

			if (invisibleSubstring.Length == 0)
			{
				isWritingDialogue = false;
				hurryUp = false;
				if (talkingPoint != null && talkingPoint.enabled)
				{
					talkingPoint.enabled = false;
				}
			}
			else
			{
				// A voice loop starts only when the talking point goes from off to on, so one loop
				// runs per line rather than one per character.
				if (talkingPoint != null && !talkingPoint.enabled)
				{
					talkingPoint.enabled = true;
					PlayVocalSource();
				}

				// With hurryUp set, the call recurses straight through the remaining characters in
				// the same frame.
				if (hurryUp)
					DisplayNextDialogueCharacter();
				else
					Invoke("DisplayNextDialogueCharacter", 0.025f);
			}
		}
	}

	public void StartCutscene()
	{
		ui.bigRoomText.gameObject.SetActive(false);
		ui.cameraContainer.enabled = false;

		// Each bar is a quarter of the screen height, and the top bar gets a negative height. On
		// an 800-pixel screen the bars are 200 pixels and the dialogue sits at y 150, 50 below the
		// bottom bar's top edge.
		Rect pixelInsetTop = blackBarTop.pixelInset;
		pixelInsetTop.width = Screen.width;
		pixelInsetTop.height = -(Screen.height / 4f);
		blackBarTop.pixelInset = pixelInsetTop;

		Rect pixelInsetBottom = blackBarBottom.pixelInset;
		pixelInsetBottom.width = Screen.width;
		pixelInsetBottom.height = Screen.height / 4f;
		blackBarBottom.pixelInset = pixelInsetBottom;

		Vector2 oldOffset = dialogue.pixelOffset;
		oldOffset.y = blackBarBottom.pixelInset.height - 50;
		dialogue.pixelOffset = oldOffset;

		ui.cutsceneBlackBars.SetActive(true);
	}

	public void PanToTarget(GameObject target, float cameraSize, float zoomDuration)
	{
		// The camera target is placed under the given object at zero offset, so the camera aims at
		// it and follows it if it moves.
		ui.cameraContainer.target.transform.parent = target.transform;
		ui.cameraContainer.target.transform.localPosition = Vector3.zero;
		// The start position and size are captured so Update can interpolate from them, and
		// enabling the component starts that Update.
		ccOrigPosition = ui.cameraContainer.transform.position;
		ssh = SmoothStepHelper.CreateWithDuration(zoomDuration);
		origCameraSize = Camera.main.orthographicSize;
		targetCameraSize = cameraSize;
		GetComponent<Cutscene>().enabled = true;
	}

	public void EndCutscene()
	{
		dialogue.text = "";
		ui.bigBlackScreenOverlay.useCutsceneDuration = true;
		ui.bigBlackScreenOverlay.ShowOverlay();
		Invoke("EndCutscenePart2", BigBlackScreenOverlay.quickCutsceneDuration + 0.1f);
	}

	public void EndCutscenePart2()
	{
		// Calls the running controller's Finish and reattaches the camera target to the hero,
		// snapping the container there instead of easing it.
		Hero hero = Hero.GetHero();
		if (hero.cutsceneController != null)
		{
			hero.cutsceneController.Finish();
		}

		ui.cutsceneBlackBars.SetActive(false);

		ui.cameraContainer.target.transform.parent = ui.cameraContainer.hero.transform;
		ui.cameraContainer.target.transform.localPosition = Vector3.zero;
		ui.cameraContainer.SetSize(ui.cameraContainer.targetSize);
		ui.cameraContainer.transform.position = ui.cameraContainer.target.transform.position;
		ui.cameraContainer.enabled = true;

		ui.bigBlackScreenOverlay.HideOverlay(hero);
		ui.bigBlackScreenOverlay.useCutsceneDuration = false;

		foreach (Hero otherHero in hero.ui.gameInfo.heroes)
			otherHero.cutsceneController = null;
	}

	public void Update()
	{
		float percentage = ssh.GetPercentage();
		// Only cameras that are direct children of the container have their orthographic size
		// eased.
		ui.cameraContainer.transform.position = Vector3.Lerp(ccOrigPosition, ui.cameraContainer.target.transform.position, Mathf.SmoothStep(0, 1, percentage));
		foreach (Camera cam in Camera.allCameras)
		{
			if (cam.transform.parent == ui.cameraContainer.transform)
				cam.orthographicSize = Mathf.SmoothStep(origCameraSize, targetCameraSize, percentage);
		}

		// Turning itself off ends the pan and lets CutsceneController.Update accept input again.
		if (ssh.IsDone())
			GetComponent<Cutscene>().enabled = false;
	}
}
