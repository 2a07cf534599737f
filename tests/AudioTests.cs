/*
 * Checks VolumeManager: music and sound-effect levels that step between 0 and 10 and survive a
 * restart, the volume a played source gets from its level, and a queue of voice clips played in
 * turn. The last test has the Audiophile turn music and sounds off and on through PlayerPrefs.
 * Restart clears the engine loop and builds a new VolumeManager with its voice source; Source
 * makes a sound object with a one-second clip at a given volume.
 */
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
    VolumeManager Restart()
    {
        EngineLoop.Reset();
        Application.persistentDataPath = dataFolder;
        GameObject go = new GameObject("VolumeManager");
        // The voice source is assigned while the object is inactive, so it is already set when the
        // object is activated.
        go.SetActive(false);
        VolumeManager vm = go.AddComponent<VolumeManager>();
        vm.voiceAudioSource = go.AddComponent<AudioSource>();
        go.SetActive(true);
        return vm;
    }

    static AudioSource Source(float volume)
    {
        AudioSource source = new GameObject("Sound").AddComponent<AudioSource>();
        source.clip = new AudioClip("clip", 1f);
        source.volume = volume;
        return source;
    }

    [Fact]
    public void LevelsClampBetweenZeroAndTenAndAreKeptAcrossARestart()
    {
        VolumeManager vm = Restart();
        Assert.Equal(10, vm.musicLevel);

        vm.RaiseMusicLevel();
        Assert.Equal(10, vm.musicLevel);
        // Twelve steps down from 10 end at 0, not -2.
        for (int i = 0; i < 12; i++)
        {
            vm.LowerMusicLevel();
        }
        Assert.Equal(0, vm.musicLevel);
        // From 10, two steps give 8, which the next Restart must read back.
        vm.LowerSfxLevel();
        vm.LowerSfxLevel();

        vm = Restart();
        Assert.Equal(0, vm.musicLevel);
        Assert.Equal(8, vm.sfxLevel);
    }

    [Fact]
    public void PlayedSoundGetsItsLevelsVolumeUnlessTurnedOff()
    {
        VolumeManager vm = Restart();
        // Five steps take sfx from 10 to 5; the 0.8 source then plays at 0.8 × 5/10 = 0.4, and
        // playing it again leaves 0.4 rather than 0.2.
        for (int i = 0; i < 5; i++)
        {
            vm.LowerSfxLevel();
        }
        AudioSource effect = Source(0.8f);
        vm.PlaySoundEffect(effect);
        vm.PlaySoundEffect(effect);
        Assert.True(effect.isPlaying);
        Assert.Equal(0.4f, effect.volume, 4);

        AudioSource music = Source(0.5f);
        vm.PlayMusic(music);
        // Music goes from 10 to 9: 0.5 × 9/10 = 0.45.
        vm.LowerMusicLevel();
        Assert.Equal(0.45f, music.volume, 4); // a playing tune follows the level

        // A value of -1 in enableSoundEffects turns effects off, so the next source is not
        // started.
        PlayerPrefs.SetInt("enableSoundEffects", -1);
        AudioSource muted = Source(1f);
        vm.PlaySoundEffect(muted);
        Assert.False(muted.isPlaying);
    }

    [Fact]
    public void VoiceClipsPlayOneAfterAnother()
    {
        VolumeManager vm = Restart();
        vm.AddVoiceClipToQueue(new AudioClip("first", 0.5f));
        vm.AddVoiceClipToQueue(new AudioClip("second", 0.5f));

        // After one frame the first clip plays; ten more frames don't end it, and thirty after
        // that bring the second, which has by then left the queue.
        Frames(1);
        Assert.Equal("first", vm.voiceAudioSource.clip.name);
        Frames(10);
        Assert.Equal("first", vm.voiceAudioSource.clip.name);
        Frames(30);
        Assert.Equal("second", vm.voiceAudioSource.clip.name);
        Assert.Empty(vm.voiceClipQueue);
    }

    [Fact]
    public void AudiophileTurnsTheMusicThenTheSoundsOffThenBothBackOn()
    {
        Hero hero = DungeonScene.Build();
        AudioSource roomMusic = Source(1f);
        // The room music is made the level container and played, so the test can see it stop and
        // start again.
        hero.levelCreator.currentLevelContainer = roomMusic.gameObject;
        hero.ui.vm.PlayMusic(roomMusic);

        GameObject go = new GameObject("Audiophile");
        // Components and parts are set while inactive; activation and one frame start her in the
        // Happy mood.
        go.SetActive(false);
        go.AddComponent<ObjectIsFlipping>();
        go.AddComponent<ObjectAlwaysFacesHero>().spriteRenderer = go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        Audiophile audiophile = go.AddComponent<Audiophile>();
        audiophile.conversation = DungeonScene.Part<Conversation>(go, "Conversation Audiophile");
        audiophile.neck = DungeonScene.Child(go, "Neck");
        audiophile.musicNotes = DungeonScene.Part<ParticleSystem>(go, "MusicNotes");
        audiophile.soundEffectNotes = DungeonScene.Part<ParticleSystem>(go, "SoundEffectNotes");
        go.SetActive(true);
        Frames(1);
        Assert.Equal(AudiophileMood.Happy, audiophile.mood);

        audiophile.PrepareConversation(); // she introduces herself
        // Each call is one conversation: the second turns music off (enableMusic -1) and stops the
        // room music.
        audiophile.PrepareConversation();
        Assert.Equal(-1, PlayerPrefs.GetInt("enableMusic"));
        Assert.False(roomMusic.isPlaying);

        // Third: sound effects off, listener volume 0, and a new effect is not started.
        audiophile.PrepareConversation();
        Assert.Equal(-1, PlayerPrefs.GetInt("enableSoundEffects"));
        AudioSource effect = Source(1f);
        hero.ui.vm.PlaySoundEffect(effect);
        Assert.False(effect.isPlaying);
        Assert.Equal(0f, AudioListener.volume);

        // Fourth: she is happy again, effects are on, and the room music plays at full listener
        // volume.
        audiophile.PrepareConversation();
        Assert.Equal(AudiophileMood.Happy, audiophile.mood);
        Assert.Equal(1, PlayerPrefs.GetInt("enableSoundEffects"));
        Assert.True(roomMusic.isPlaying);
        Assert.Equal(1f, AudioListener.volume);
    }
}
