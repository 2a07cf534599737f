// Stand-in for the engine's audio (UnityEngine.AudioClip, AudioSource, AudioListener): nothing is
// heard; a source counts as playing for its clip's length of game time after Play.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip()
        {
        }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool ignoreListenerVolume { get; set; }

        private bool playing;
        private float playStartTime;

        public bool isPlaying
        {
            get
            {
                return playing && clip != null && enabled && gameObject.activeInHierarchy
                    && Time.time - playStartTime < clip.length;
            }
        }

        // As in the engine, a disabled source or one on an inactive object does not play.
        public void Play()
        {
            playing = enabled && gameObject.activeInHierarchy;
            playStartTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
