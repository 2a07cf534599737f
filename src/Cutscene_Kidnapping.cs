/*
 * Plays the kidnapping as ten numbered steps, driven by repeated BeginNextSequence calls.
 * GetTotalSequences does all the setup: it spawns and disables the leaper and prepares its walking
 * target. Each step then moves the camera anchor, sets the speaker and subtitle, and starts
 * character moves. The steps where characters walk or jump set isPlayingEvent, and timed callbacks
 * clear it and advance the scene. KidnappingSnatching and KidnappingThrashing are added or started
 * in step 3 to animate Lady T being carried.
 */
using UnityEngine;
using System;

[Serializable]
public class Kidnapping : CutsceneController {
	
	public float duration;
	
	public KidnappingTrigger trigger;
	public NPC ladyT;
	public Leaper leaper;
	public TalkingPoint leaperTalkingPoint;
	public Vector3 leaperSpawnPoint;
	public RhinoCat mrBigguns;
	public SmoothStepHelper ssh;
	
	/// <summary>
	/// Runs setup as a side effect before returning the step count of 10. It spawns the leaper 13
	/// units right of the trigger and turns off its AI, patrol and walking components, so it only
	/// moves when a step enables them. It also creates an empty target object 2 units right of Lady
	/// T for the leaper to walk to.
	/// </summary>
	public override int GetTotalSequences() {
		PrefabMaster pm = hero.ui.prefabMaster;
		this.leaperSpawnPoint = trigger.transform.position + new Vector3(13.0f, 0.0f, 0.0f);
		leaper = ((GameObject) GameObject.Instantiate(pm.leaper, leaperSpawnPoint, Quaternion.identity)).GetComponent<Leaper>();
		leaper.cutsceneController = (CutsceneController) this.GetComponent(typeof(CutsceneController));
		leaper.enabled = false;
		leaper.GetComponent<Monster>().enabled = false;
		UnityEngine.Object.Destroy(leaper.GetComponent<MonsterIsPatrolling>());
		leaper.gameObject.layer = 10;
		Vector3 flip = leaper.transform.localScale;
		// Sets the x scale to exactly -1 rather than negating the current value, so the sprite is
		// mirrored at unit width whatever the prefab's scale was.
		flip.x = -1;
		leaper.transform.localScale = flip;
		// Triples whatever speed the prefab had; for example, 2 becomes 6.
		leaper.GetComponent<Monster>().baseMoveSpeed *= 3.0f;
		hero.levelCreator.AddToCurrentLevel(leaper.gameObject);
		GameObject shadowTarget = new GameObject();
		shadowTarget.transform.position = ladyT.transform.position + new Vector3(2,0,0);
		hero.levelCreator.AddToCurrentLevel(shadowTarget);
		// The same target object is reused in step 5, where it is moved back to the spawn point
		// for the escape.
		leaper.monsterIsWalkingToTarget.target = shadowTarget;
		leaper.monsterIsWalkingToTarget.startSpot = leaper.transform.position;
		leaper.monsterIsWalkingToTarget.cutsceneController = leaper.cutsceneController;
		leaper.GetComponent<MonsterIsWalking>().enabled = false;
		// This assumes the leaper prefab has a child named "TalkingPoint"; Find returns null
		// otherwise and the GetComponent call throws.
		leaperTalkingPoint = (TalkingPoint) leaper.transform.Find("TalkingPoint").GetComponent(typeof(TalkingPoint));
		return 10;
	}
	
	public override void BeginNextSequence() {
		sequence++;
		
		if (sequence > totalSequences - 1) {
			EndScene();
			return;
		}
		
		switch (sequence) {
		
		case 0:
			// Heals every hero unless the punishment or the hundred-health challenge forbids it.
			// The missing amount is added to healthRecovered before health is reset. For example,
			// 70/100 health records 30 recovered, which would be 0 if the two lines were swapped.
			if (!hero.ui.punisher.finalPunishments.NoHealingFromLadyTallowmere() && ChallengeManager.Get().currentChallenge.type != ChallengeType.OneHundredHealthChallenge) {
				foreach (Hero h in hero.ui.gameInfo.heroes) {
					h.stats.healthRecovered += h.maxHealth - h.health;
					h.health = h.maxHealth;
				}
			}
			foreach (Hero h in hero.ui.gameInfo.heroes) {
				h.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			}
			// Parenting the anchor to Lady T makes the camera target follow her, 0.4 units above
			// her origin.
			anchor.transform.parent = ladyT.transform;
			anchor.transform.localPosition = new Vector3 (0, 0.4f, 0);
			cutscene.PanToTarget(anchor, 6.0f, 1.0f);
			cutscene.SetTalkingPoint(ladyT.GetComponent<QuestGiver>().talkingPoint);
			this.subtitle = LanguageManager.GetString("Cutscene_Tallowmere_HelloHero") + "  " + LanguageManager.GetString("Cutscene_Tallowmere_ImTakingMrBiggunsForAWalk");
			
			cutscene.rigidbodyJumper.SetRigidbody( ladyT.GetComponent<Rigidbody2D>() );
			foreach (Hero h in hero.ui.gameInfo.heroes) {
				h.GetComponent<ObjectIsFlipping>().FlipTowardsX( ladyT.transform.position.x );
			}
			UpdateCutscene();
			break;

		case 1:
			// A random upward force between 125 and 135 makes her hop in surprise by a slightly
			// different amount each time.
			ladyT.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, UnityEngine.Random.Range(125.0f, 135.0f)));
			this.subtitle = LanguageManager.GetString("Cutscene_Tallowmere_Um");
			cutscene.rigidbodyJumper.SetRigidbody( ladyT.GetComponent<Rigidbody2D>() );
			ladyT.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
			ladyT.GetComponent<ObjectIsFlipping>().FlipTowardsX( leaper.transform.position.x );
			// The cat turns toward the leaper one second later, so the two reactions do not happen
			// at once.
			Invoke("FlipKitty", 1.0f);
			// The leaper now walks toward the target beside Lady T. isPlayingEvent is set here,
			// and nothing shown in this class clears it for this step.
			leaper.monsterIsWalkingToTarget.enabled = true;
			cutscene.isPlayingEvent = true;
			leaper.GetComponent<MonsterIsWalking>().enabled = true;
			UpdateCutscene();
			break;
		
		case 2:
			// Setting parent keeps the anchor's world position. Zeroing only local x then centres
			// it horizontally on the leaper while keeping its height.
			anchor.transform.parent = leaper.transform;
			Vector3 newAnchor = anchor.transform.localPosition;
			newAnchor.x = 0;
			anchor.transform.localPosition = newAnchor;
			cutscene.PanToTarget(anchor, 5.5f, 0.7f);
			cutscene.rigidbodyJumper.SetRigidbody( leaper.GetComponent<Rigidbody2D>() );
			this.subtitle = LanguageManager.GetString("Cutscene_Leaper_AhLadyTallowmere") + "  " + LanguageManager.GetString("Cutscene_Leaper_ComeHereMyPretty");
			cutscene.SetTalkingPoint(leaperTalkingPoint);
			UpdateCutscene();
			break;
		
		case 3:
			// Lady T loses her physics body before being parented. From now on she moves only with
			// the leaper's transform and the snatching animation.
			Destroy(ladyT.GetComponent<Rigidbody2D>());
			ladyT.transform.parent = leaper.transform;
			
			// The component is added disabled, and the controller is assigned before Init. Init
			// reads Lady T from it, then enables the component itself.
			KidnappingSnatching m = base.gameObject.AddComponent<KidnappingSnatching>();
			m.enabled = false;
			m.cutsceneController = (Kidnapping) this.GetComponent(typeof(Kidnapping));
			m.Init();
			
			// KidnappingThrashing must already be on Lady T with its arm transforms assigned,
			// because Init rotates them immediately.
			ladyT.GetComponent<KidnappingThrashing>().Init();
			
			// The leaper and its arms are disabled so the fixed poses below are not overwritten.
			// Each arm is then set to a single z angle.
			leaper.enabled = false;
			leaper.leftArm.enabled = false;
			leaper.rightArm.enabled = false;
			Vector3 newEuler = leaper.leftArm.transform.localEulerAngles;
			newEuler.z = 113.6f;
			leaper.leftArm.transform.localEulerAngles = newEuler;
			Vector3 otherNewEuler = leaper.rightArm.transform.localEulerAngles;
			otherNewEuler.z = 279.5487f + 1.5376f;
			leaper.rightArm.transform.localEulerAngles = otherNewEuler;
			// Sorting orders -1, -2 and -3 on the same layer draw the arms in front of the left
			// blade, and the left blade in front of the right blade.
			leaper.leftArm.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
			leaper.leftArm.GetComponent<SpriteRenderer>().sortingOrder = -1;
			leaper.rightArm.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
			leaper.rightArm.GetComponent<SpriteRenderer>().sortingOrder = -1;
			leaper.leftBlade.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
			leaper.leftBlade.GetComponent<SpriteRenderer>().sortingOrder = -2;
			leaper.rightBlade.GetComponent<SpriteRenderer>().sortingLayerName = "PathDwellers0";
			leaper.rightBlade.GetComponent<SpriteRenderer>().sortingOrder = -3;
			
			cutscene.PanToTarget(anchor, 5, 0.7f);
			cutscene.rigidbodyJumper.SetRigidbody( leaper.GetComponent<Rigidbody2D>() );
			this.subtitle = LanguageManager.GetString("Cutscene_Leaper_HaHaHa") + "  " + LanguageManager.GetString("Cutscene_Leaper_FeelTheWrathOfTheImmobilisingCutscene");
			UpdateCutscene();
			break;

		case 4:
			// The anchor is still parented to the leaper from step 2. Moving it onto Lady T here
			// keeps it riding along with the leaper.
			anchor.transform.position = ladyT.transform.position;
			cutscene.PanToTarget(anchor, 4.75f, 0.6f);
			cutscene.SetTalkingPoint(ladyT.GetComponent<QuestGiver>().talkingPoint);
			this.subtitle = LanguageManager.GetString("Cutscene_Tallowmere_Help") + "  " + LanguageManager.GetString("Cutscene_Tallowmere_HelpMeHero");
			cutscene.rigidbodyJumper.SetRigidbody( (Rigidbody2D) null );
			UpdateCutscene();
			break;
		
		// ends in 1.5
		case 5:
			this.subtitle = "";
			cutscene.isPlayingEvent = true;
			// The leaper turns back toward its spawn point. The walk target created during setup
			// is moved there, and the walk restarts from the leaper's current spot.
			leaper.GetComponent<ObjectIsFlipping>().FlipTowardsX( leaperSpawnPoint.x );
			leaper.monsterIsWalkingToTarget.target.transform.position = leaperSpawnPoint;
			leaper.monsterIsWalkingToTarget.startSpot = leaper.transform.position;
			leaper.monsterIsWalkingToTarget.enabled = true;
			leaper.GetComponent<MonsterIsWalking>().enabled = true;
			cutscene.rigidbodyJumper.SetRigidbody( (Rigidbody2D) null );
			leaper.monsterIsWalkingToTarget.cutsceneController = null;
			this.Invoke("LeaperHasEscaped", 1.5f);
			UpdateCutscene();
			break;
			
		case 6:
			// Like the leaper, this requires a child named "TalkingPoint" under Mr Bigguns.
			TalkingPoint talkingPoint = (TalkingPoint) mrBigguns.transform.Find("TalkingPoint").GetComponent(typeof(TalkingPoint));
			cutscene.SetTalkingPoint(talkingPoint);
			this.subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow1");
			cutscene.rigidbodyJumper.SetRigidbody( mrBigguns.GetComponent<Rigidbody2D>() );
			anchor.transform.parent = mrBigguns.transform;
			Vector3 mrBigguns1 = anchor.transform.localPosition;
			mrBigguns1.x = 0;
			anchor.transform.localPosition = mrBigguns1;
			// Steps 6 to 8 pan with sizes 4.66, 4.33 and 4.0, closing in a little at each line.
			cutscene.PanToTarget(anchor, 4.66f, 0.5f);
			UpdateCutscene();
			break;
		
		case 7:
			this.subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow2");
			cutscene.rigidbodyJumper.SetRigidbody( mrBigguns.GetComponent<Rigidbody2D>() );
			// Facing a point 10 units left, and in step 8 10 units right, makes the cat look one
			// way and then the other.
			mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX( mrBigguns.transform.position.x - 10 );
			cutscene.PanToTarget(anchor, 4.33f, 0.5f);
			UpdateCutscene();
			break;
		
		case 8:
			this.subtitle = LanguageManager.GetString("Cutscene_MrBigguns_Meow3");
			cutscene.rigidbodyJumper.SetRigidbody( mrBigguns.GetComponent<Rigidbody2D>() );
			mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX( mrBigguns.transform.position.x + 10 );
			cutscene.PanToTarget(anchor, 4.0f, 0.5f);
			UpdateCutscene();
			break;
		
		case 9:
			this.subtitle = "";
			cutscene.rigidbodyJumper.SetRigidbody( (Rigidbody2D) null );
			cutscene.isPlayingEvent = true;
			// The cat is launched on a velocity computed from its position to the leaper's spawn
			// point, with 0.75 as the last argument. BiggunsHasLanded then advances one second
			// later.
			mrBigguns.GetComponent<Rigidbody2D>().velocity = (Vector2) BaseballGrenade.GetDesiredVelocity(mrBigguns.transform.position, leaperSpawnPoint, 0.75f);
			// The hero is looked up again before its UI is used to play the jump sound.
			this.hero = Hero.GetHero();
			this.hero.ui.vm.PlaySoundEffect(mrBigguns.jumpSound);
			mrBigguns.jumpParticles.Emit(30);
			Invoke("BiggunsHasLanded", 1.0f);
			UpdateCutscene();
			break;
		}
	}
	
	/// <summary>
	/// isPlayingEvent is cleared before advancing, so the next step starts with the flag down
	/// unless that step sets it again.
	/// </summary>
	public void LeaperHasEscaped () {
		cutscene.isPlayingEvent = false;
		BeginNextSequence();
	}
	
	/// <summary>
	/// This advances past step 9, to a counter of 10, which is above the last index, so it ends the
	/// scene.
	/// </summary>
	public void BiggunsHasLanded () {
		cutscene.isPlayingEvent = false;
		BeginNextSequence();
	}
	
	public void FlipKitty () {
		mrBigguns.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
		mrBigguns.GetComponent<ObjectIsFlipping>().FlipTowardsX( leaper.transform.position.x );
	}
	
	/// <summary>
	/// Lady T was parented to the leaper in step 3, so destroying the leaper also destroys her and
	/// her components. CancelInvoke drops any pending FlipKitty, LeaperHasEscaped or
	/// BiggunsHasLanded call on this component.
	/// </summary>
	public override void Finish() {
		Destroy(leaper.gameObject);
		Destroy(mrBigguns.gameObject);
		cutscene.rigidbodyJumper.SetRigidbody( (Rigidbody2D) null );
		MyUI.GetUI().homeTownManager.ladyTIsCaged = true;
		this.CancelInvoke();
	}
}

/// <summary>
/// Over 0.7 s, moves Lady T from where she was grabbed to a fixed pose on the leaper. It blends
/// position, rotation, mirrored scale and both arm rotations along one smoothstep curve, then
/// starts her tears and disables itself.
/// </summary>
public class KidnappingSnatching : MonoBehaviour {
	public Kidnapping cutsceneController;
	
	public NPC ladyT;
	public SmoothStepHelper ssh;
	
	public Vector3 ladyTOrigLocalPosition;
	public Vector3 ladyTEndLocalPosition;
	public Quaternion ladyTOrigLocalQ;
	public Quaternion ladyTEndLocalQ;
	public Vector3 ladyTOrigLocalScale;
	public Vector3 ladyTEndLocalScale;
	public Transform ladyTLeftArm, ladyTRightArm;
	public Quaternion ladyTLeftArmOrigLocalQ;
	public Quaternion ladyTRightArmOrigLocalQ;
	
	public Quaternion ladyTLeftArmEndLocalQ;
	public Quaternion ladyTRightArmEndLocalQ;
	
	/// <summary>
	/// End rotations are captured by briefly setting each target angle and reading localRotation
	/// back. That leaves the transforms in their end pose, so the final Update call puts them back
	/// at the start of the blend before the frame renders.
	/// </summary>
	public void Init () {
		ladyT = cutsceneController.ladyT;
		ladyTOrigLocalPosition = ladyT.transform.localPosition;
		// The end offset is in the leaper's local space, since she is its child by the time this
		// runs.
		ladyTEndLocalPosition = new Vector3(-0.2589474f, 0.5f - 0.05591291f, 0);
		ladyTOrigLocalQ = ladyT.transform.localRotation;
		ladyT.transform.localEulerAngles = new Vector3(0, 0, 96.28f);
		ladyTEndLocalQ = ladyT.transform.localRotation;
		ladyTOrigLocalScale = ladyT.transform.localScale;
		ladyTEndLocalScale = new Vector3(-1, 1, 1);
		
		ladyTLeftArm = ladyT.transform.Find("Shoulders/LeftArm");
		ladyTRightArm = ladyT.transform.Find("Shoulders/RightArm");
		ladyTLeftArmOrigLocalQ = ladyTLeftArm.localRotation;
		ladyTRightArmOrigLocalQ = ladyTRightArm.localRotation;
		ladyTLeftArm.localEulerAngles = new Vector3(0, 0, 120 + 24.1152f); 
		ladyTLeftArmEndLocalQ = ladyTLeftArm.localRotation;
		ladyTRightArm.localEulerAngles = new Vector3(0, 0, 76 + 24.0087f);
		ladyTRightArmEndLocalQ = ladyTRightArm.localRotation;
		
		ladyT.GetComponent<BoxCollider2D>().enabled = false;
		ssh = SmoothStepHelper.CreateWithDuration(0.7f);
		this.GetComponent<KidnappingSnatching>().enabled = true;
		Update ();
	}
	
	public void Update () {
		// The timer's percentage is eased by SmoothStep; 0.25 becomes 0.15625 and 0.5 stays 0.5.
		// All five blends use this same value, so they finish together.
		float pct = ssh.GetPercentage();
		float timing = Mathf.SmoothStep(0, 1, pct);
		ladyT.transform.localPosition = Vector3.Lerp(ladyTOrigLocalPosition, ladyTEndLocalPosition, timing);
		ladyT.transform.localRotation = Quaternion.Lerp(ladyTOrigLocalQ, ladyTEndLocalQ, timing);
		ladyT.transform.localScale = Vector3.Lerp(ladyTOrigLocalScale, ladyTEndLocalScale, timing);
		ladyTLeftArm.localRotation = Quaternion.Lerp(ladyTLeftArmOrigLocalQ, ladyTLeftArmEndLocalQ, timing);
		ladyTRightArm.localRotation = Quaternion.Lerp(ladyTRightArmOrigLocalQ, ladyTRightArmEndLocalQ, timing);
		// Once done, the component disables itself, so the final pose stays. KidnappingThrashing
		// then takes over the wriggling.
		if (ssh.IsDone()) {
			QuestGiver q = ladyT.GetComponent<QuestGiver>();
			q.kidnappingTearsLeftEye.enableEmission = true;
			q.kidnappingTearsRightEye.enableEmission = true;
			this.GetComponent<KidnappingSnatching>().enabled = false;
		}
	}
}

/// <summary>
/// Makes a held character struggle. Both arms swing back and forth between two fixed angles every
/// 0.3 s, and the body's z angle jitters every 0.1 s after a 0.7 s start delay.
/// </summary>
public class KidnappingThrashing : MonoBehaviour {
	public Transform leftArm, rightArm;
	public Quaternion leftArmQA, leftArmQB;
	public Quaternion rightArmQA, rightArmQB;
	public SmoothStepHelper ssh;
	
	/// <summary>
	/// Each pair of rotations is captured by setting the angle and reading it back.
	/// SwitchDirections then swaps each pair, so the first swing runs from B to A; for the left
	/// arm, that is 164.33° down to 87.11°.
	/// </summary>
	public void Init () {
		leftArm.localEulerAngles = new Vector3(0, 0, 87.10999f);
		leftArmQA = leftArm.localRotation;
		Vector3 euler = leftArm.localEulerAngles; // does not matter what this is, we're changing it anyway
		euler.z = 164.33f;
		leftArm.localEulerAngles = euler;
		leftArmQB = leftArm.localRotation;
		
		rightArm.localEulerAngles = new Vector3(0, 0, 206.32f);
		rightArmQA = rightArm.localRotation;
		Vector3 otherEuler = rightArm.localEulerAngles;
		otherEuler.z = 88.19999f;
		rightArm.localEulerAngles = otherEuler;
		rightArmQB = rightArm.localRotation;
		
		SwitchDirections();
		
		this.GetComponent<KidnappingThrashing>().enabled = true;
		
		// The 0.7 s delay matches the snatch blend, so the jitter starts after the body reaches
		// its 96.28° pose. The jitter stays within ±1° of that pose.
		this.Invoke("Wriggle", 0.7f);
	}
	
	public void Wriggle () {
		Vector3 newEuler = transform.localEulerAngles;
		newEuler.z = UnityEngine.Random.Range(95.28f, 97.28f);
		transform.localEulerAngles = newEuler;
		// Wriggle reschedules itself, so the jitter keeps going until this component is destroyed
		// or its invokes are cancelled.
		this.Invoke("Wriggle", 0.1f);
	}
	
	/// <summary>
	/// Swaps each arm's start and end rotations and restarts the 0.3 s timer, so every completed
	/// swing turns into the return swing.
	/// </summary>
	public void SwitchDirections () {
		Quaternion tmp = Quaternion.identity;
		Quaternion tmp2 = Quaternion.identity;
		tmp = leftArmQB;
		tmp2 = leftArmQA;
		leftArmQA = tmp;
		leftArmQB = tmp2;
		tmp = rightArmQB;
		tmp2 = rightArmQA;
		rightArmQA = tmp;
		rightArmQB = tmp2;
		ssh = SmoothStepHelper.CreateWithDuration(0.3f);
	}
	
	/// <summary>
	/// Runs after the frame's Update calls, so these arm rotations are the ones left in place for
	/// that frame.
	/// </summary>
	public void LateUpdate () {
		float timing = Mathf.SmoothStep(0, 1, ssh.GetPercentage());
		leftArm.localRotation = Quaternion.Lerp(leftArmQA, leftArmQB, timing);
		rightArm.localRotation = Quaternion.Lerp(rightArmQA, rightArmQB, timing);
		if (ssh.IsDone()) {
			SwitchDirections();
		}
	}
}
