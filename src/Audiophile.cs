/*
 * Runs a character whose conversation switches the game's saved audio settings. Start reads the
 * music and sound-effect flags (1 on, -1 off) into a mood. PrepareConversation either sets the
 * first-meeting lines for that mood or, once introduced, advances the settings one step and sets
 * the matching mood. SetMood applies that mood's volume, particles, facing and pair of neck poses,
 * and Update swings the neck between the two poses for as long as the object runs.
 */
using System;
using UnityEngine;

public class Audiophile : MonoBehaviour
{
	public void Start()
	{
		this.hero = Hero.GetHero();
		// Missing keys read as 0 and match no case, as does music on with effects off, so in those
		// cases the mood keeps its serialized value.
		int @int = PlayerPrefs.GetInt("enableMusic");
		int int2 = PlayerPrefs.GetInt("enableSoundEffects");
		if (@int == 1 && int2 == 1)
		{
			this.SetMood(AudiophileMood.Happy);
		}
		else if (@int == -1 && int2 == 1)
		{
			this.SetMood(AudiophileMood.Sad);
		}
		else if (@int == -1 && int2 == -1)
		{
			this.SetMood(AudiophileMood.Depressed);
		}
	}

	public void PrepareConversation()
	{
		// Each talk after the first moves one step round a cycle: both on → music off (Sad) → both
		// off (Depressed) → both on (Happy). Any other combination changes nothing and keeps the
		// existing sentences.
		if (this.hasIntroducedHerself)
		{
			int @int = PlayerPrefs.GetInt("enableMusic");
			int int2 = PlayerPrefs.GetInt("enableSoundEffects");
			if (@int == 1 && int2 == 1)
			{
				PlayerPrefs.SetInt("enableMusic", -1);
				this.conversation.sentences.Clear();
				this.conversation.sentences.Add(this.CreateSentence(5, "I've turned the music off for you."));
				this.conversation.sentences.Add(this.CreateSentence(5, "This makes me a little sad, but it's cool."));
				this.SetMood(AudiophileMood.Sad);
			}
			else if (@int == -1 && int2 == 1)
			{
				PlayerPrefs.SetInt("enableSoundEffects", -1);
				this.conversation.sentences.Clear();
				this.conversation.sentences.Add(this.CreateSentence(5, "Both the music and sound effects are turned off now."));
				this.conversation.sentences.Add(this.CreateSentence(4, "This makes me REALLY sad."));
				this.conversation.sentences.Add(this.CreateSentence(4, "It's like I've gone deaf."));
				this.conversation.sentences.Add(this.CreateSentence(3, "I hope you're happy."));
				this.SetMood(AudiophileMood.Depressed);
			}
			else if (@int == -1 && int2 == -1)
			{
				PlayerPrefs.SetInt("enableMusic", 1);
				PlayerPrefs.SetInt("enableSoundEffects", 1);
				this.conversation.sentences.Clear();
				this.conversation.sentences.Add(this.CreateSentence(5, "You're letting me turn the music and sound effects back on?!"));
				this.conversation.sentences.Add(this.CreateSentence(2, "Happy days!"));
				this.SetMood(AudiophileMood.Happy);
			}
		}
		else
		{
			// First talk only: sets lines for the current mood. The Happy case keeps whatever
			// sentences the conversation already has and only turns to face the hero.
			switch (this.mood)
			{
			case AudiophileMood.Happy:
				base.GetComponent<ObjectAlwaysFacesHero>().FaceHero();
				break;
			case AudiophileMood.Sad:
				this.conversation.sentences.Clear();
				this.conversation.sentences.Add(this.CreateSentence(1, "Hey."));
				this.conversation.sentences.Add(this.CreateSentence(5, "Life is dull with only sound effects, but I'll survive."));
				break;
			case AudiophileMood.Depressed:
				this.conversation.sentences.Clear();
				this.conversation.sentences.Add(this.CreateSentence(2, "Oh, it's you."));
				this.conversation.sentences.Add(this.CreateSentence(2, "Hello, I guess."));
				this.conversation.sentences.Add(this.CreateSentence(3, "I miss my tunes..."));
				break;
			}
			this.hasIntroducedHerself = true;
		}
	}

	/// <summary>
	/// Builds one line of dialogue; every line shares this character's talking point.
	/// </summary>
	public ConversationSentence CreateSentence(int vocalPlays, string words)
	{
		return new ConversationSentence
		{
			vocalPlays = vocalPlays,
			words = words,
			talkingPoint = this.talkingPoint
		};
	}

	public void SetMood(AudiophileMood newMood)
	{
		this.mood = newMood;
		AudiophileMood audiophileMood = this.mood;
		// Each pose is captured by writing a z angle to the neck and reading back its rotation,
		// which keeps x and y as they were. neckQA and neckQB are the two ends of the swing that
		// Update plays.
		if (audiophileMood != AudiophileMood.Happy)
		{
			if (audiophileMood != AudiophileMood.Sad)
			{
				if (audiophileMood == AudiophileMood.Depressed)
				{
					// Depressed: mutes all audio through the listener, stops facing the hero and
					// turns away, and stops both particle systems. The neck droops between -5.86
					// and -9.23 degrees, 1.8 seconds each way.
					AudioListener.volume = 0f;
					base.GetComponent<ObjectAlwaysFacesHero>().enabled = false;
					base.GetComponent<ObjectAlwaysFacesHero>().FaceAwayFromHero();
					this.musicNotes.enableEmission = false;
					this.soundEffectNotes.enableEmission = false;
					Vector3 localEulerAngles = this.neck.transform.localEulerAngles;
					localEulerAngles.z = -5.86f;
					this.neck.transform.localEulerAngles = localEulerAngles;
					this.neckQA = this.neck.transform.localRotation;
					Vector3 localEulerAngles2 = this.neck.transform.localEulerAngles;
					localEulerAngles2.z = -9.23f;
					this.neck.transform.localEulerAngles = localEulerAngles2;
					this.neckQB = this.neck.transform.localRotation;
					this.ssh = SmoothStepHelper.CreateWithDuration(1.8f);
				}
			}
			else
			{
				// Sad: only sound-effect notes play, and the neck swings between rest and -2.83
				// degrees, 1.2 seconds each way. Level music is stopped only after the
				// introduction, so the Start call leaves it alone.
				this.musicNotes.enableEmission = false;
				this.soundEffectNotes.enableEmission = true;
				this.neckQA = Quaternion.identity;
				Vector3 localEulerAngles3 = this.neck.transform.localEulerAngles;
				localEulerAngles3.z = -2.83f;
				this.neck.transform.localEulerAngles = localEulerAngles3;
				this.neckQB = this.neck.transform.localRotation;
				this.ssh = SmoothStepHelper.CreateWithDuration(1.2f);
				base.GetComponent<ObjectAlwaysFacesHero>().enabled = true;
				if (this.hasIntroducedHerself)
				{
					LevelCreator.GetLevelCreator().currentLevelContainer.GetComponent<AudioSource>().Stop();
				}
			}
		}
		else
		{
			// Happy: restores volume, shows music notes and nods quickly between 4 and -1.53
			// degrees. After the introduction, the character also hops with a random upward force
			// of 125–135 and restarts the level music.
			AudioListener.volume = 1f;
			this.musicNotes.enableEmission = true;
			this.soundEffectNotes.enableEmission = false;
			Vector3 localEulerAngles4 = this.neck.transform.localEulerAngles;
			localEulerAngles4.z = 4f;
			this.neck.transform.localEulerAngles = localEulerAngles4;
			this.neckQA = this.neck.transform.localRotation;
			Vector3 localEulerAngles5 = this.neck.transform.localEulerAngles;
			localEulerAngles5.z = -1.53f;
			this.neck.transform.localEulerAngles = localEulerAngles5;
			this.neckQB = this.neck.transform.localRotation;
			this.ssh = SmoothStepHelper.CreateWithDuration(0.6f);
			base.GetComponent<ObjectAlwaysFacesHero>().FaceHero();
			if (this.hasIntroducedHerself)
			{
				base.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, UnityEngine.Random.Range(125f, 135f)));
				LevelCreator.GetLevelCreator().currentLevelContainer.GetComponent<AudioSource>().Play();
			}
		}
	}

	public void Update()
	{
		// Eases from QA to QB. When the timer expires, the ends swap and the timer restarts with
		// the same duration, so the head rocks back and forth; in Happy, one full nod takes 2 ×
		// 0.6 = 1.2 seconds.
		this.neck.transform.localRotation = Quaternion.Lerp(this.neckQA, this.neckQB, Mathf.SmoothStep(0f, 1f, this.ssh.GetPercentage()));
		if (Time.time >= this.ssh.endTime)
		{
			Quaternion rotation = this.neckQB;
			Quaternion rotation2 = this.neckQA;
			this.neckQA = rotation;
			this.neckQB = rotation2;
			this.ssh = SmoothStepHelper.CreateWithDuration(this.ssh.duration);
		}
	}

	public Conversation conversation;

	/// <summary>
	/// Set by the first PrepareConversation. It switches later talks from greeting to changing
	/// settings, and gates the music and hop effects in SetMood.
	/// </summary>
	public bool hasIntroducedHerself;

	public TalkingPoint talkingPoint;

	public GameObject neck;

	public AudiophileMood mood;

	public SmoothStepHelper ssh;

	public Quaternion neckQA;

	public Quaternion neckQB;

	public ParticleSystem musicNotes;

	public ParticleSystem soundEffectNotes;

	public Hero hero;
}
