// Stand-in for the engine's ParticleSystem (UnityEngine.ParticleSystem): no particles, only its
// playing and emission state. It plays from the start, as with the engine's default playOnAwake.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool playing = true;

        public bool isPlaying
        {
            get { return playing; }
        }

        public bool isStopped
        {
            get { return !playing; }
        }

        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;

        // Play and Stop reach the child systems too, as the engine's default withChildren does.
        public void Play()
        {
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
            {
                system.playing = true;
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
            {
                system.playing = false;
            }
        }

        public void Clear()
        {
        }

        public void Emit(int count)
        {
        }
    }
}
