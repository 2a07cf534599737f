/*
 * Shared pool of AudioSources on one object for one-shot clips: PlayAudioClip reuses the first
 * source that is not playing, or adds a new one that stays in the list for later reuse, then plays
 * it through the hero's ui.vm. Global points to whichever instance woke last.
 */
using System.Collections.Generic;
using UnityEngine;

public class OneShotAudioPlayer : MonoBehaviour
{
	public static OneShotAudioPlayer Global;
	public List<AudioSource> audioSources;
	public AudioSource audioSource;

	void Awake()
	{
		Global = this;
	}

	public void PlayAudioClip(AudioClip newClip, float newVolume, Hero hero)
	{
		AudioSource source = null;
		for(int i = 0; i < audioSources.Count; i++)
		{
			AudioSource audioSource = audioSources[i];
			if(!audioSource.isPlaying)
			{
				source = audioSource;
				break;
			}
		}
		if(!source)
		{
			source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
			audioSources.Add(source);
		}
		source.clip = newClip;
		source.volume = newVolume;
		hero.ui.vm.PlaySoundEffect(source);
	}
}
