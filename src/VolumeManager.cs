using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's audio hub (Global, MyUI.vm). musicLevel and sfxLevel run from 0 to 10 and are kept
/// in PlayerPrefs under MusicVolumeLevel and SfxVolumeLevel (10 when never set). PlaySoundEffect
/// and PlayMusic play a source at its own volume times the level, unless the player has turned
/// sound effects (enableSoundEffects) or music (enableMusic) off (-1). Voice clips queue up and
/// play one after another on voiceAudioSource.
/// </summary>
public class VolumeManager : MonoBehaviour
{
    public static VolumeManager Global;

    public int musicLevel = 10;
    public int sfxLevel = 10;
    public AudioSource voiceAudioSource;
    public List<AudioClip> voiceClipQueue = new List<AudioClip>();
    public List<AudioSource> musicSources = new List<AudioSource>();

    // A source's own volume, and the volume last given to it here; when a caller has changed the
    // volume since, the caller's value becomes the source's own volume.
    Dictionary<AudioSource, float> ownVolumes = new Dictionary<AudioSource, float>();
    Dictionary<AudioSource, float> givenVolumes = new Dictionary<AudioSource, float>();

    public void Awake()
    {
        Global = this;
        musicLevel = PlayerPrefs.HasKey("MusicVolumeLevel") ? PlayerPrefs.GetInt("MusicVolumeLevel") : 10;
        sfxLevel = PlayerPrefs.HasKey("SfxVolumeLevel") ? PlayerPrefs.GetInt("SfxVolumeLevel") : 10;
    }

    public void PlaySoundEffect(AudioSource source)
    {
        if (PlayerPrefs.GetInt("enableSoundEffects") == -1)
        {
            return;
        }
        ApplyLevel(source, sfxLevel);
        source.Play();
    }

    public void PlayMusic(AudioSource music)
    {
        if (!musicSources.Contains(music))
        {
            musicSources.Add(music);
        }
        if (PlayerPrefs.GetInt("enableMusic") == -1)
        {
            return;
        }
        ApplyLevel(music, musicLevel);
        music.Play();
    }

    public void AddVoiceClipToQueue(AudioClip clip)
    {
        voiceClipQueue.Add(clip);
    }

    public void Update()
    {
        if (voiceClipQueue.Count > 0 && !voiceAudioSource.isPlaying)
        {
            voiceAudioSource.clip = voiceClipQueue[0];
            voiceClipQueue.RemoveAt(0);
            PlaySoundEffect(voiceAudioSource);
        }
    }

    public void RaiseMusicLevel()
    {
        SetMusicLevel(musicLevel + 1);
    }

    public void LowerMusicLevel()
    {
        SetMusicLevel(musicLevel - 1);
    }

    public void RaiseSfxLevel()
    {
        SetSfxLevel(sfxLevel + 1);
    }

    public void LowerSfxLevel()
    {
        SetSfxLevel(sfxLevel - 1);
    }

    void SetMusicLevel(int newLevel)
    {
        musicLevel = Mathf.Min(Mathf.Max(newLevel, 0), 10);
        PlayerPrefs.SetInt("MusicVolumeLevel", musicLevel);
        PlayerPrefsManager.SavePlayerPrefs();
        for (int i = 0; i < musicSources.Count; i++)
        {
            if (musicSources[i] != null)
            {
                ApplyLevel(musicSources[i], musicLevel);
            }
        }
    }

    void SetSfxLevel(int newLevel)
    {
        sfxLevel = Mathf.Min(Mathf.Max(newLevel, 0), 10);
        PlayerPrefs.SetInt("SfxVolumeLevel", sfxLevel);
        PlayerPrefsManager.SavePlayerPrefs();
    }

    void ApplyLevel(AudioSource source, int level)
    {
        float givenVolume;
        if (!givenVolumes.TryGetValue(source, out givenVolume) || source.volume != givenVolume)
        {
            ownVolumes[source] = source.volume;
        }
        source.volume = ownVolumes[source] * level * 0.1f;
        givenVolumes[source] = source.volume;
    }
}
