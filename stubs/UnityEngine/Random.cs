// Stand-in for the engine's UnityEngine.Random (shared random number source), written from the public API.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // Restarts the shared sequence (tests use it for repeatable runs).
        public static void InitState(int seed) { rng = new System.Random(seed); }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)(rng.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }

        // max excluded; min returned when the range is empty; (max, min] when reversed, as the engine does.
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? rng.Next(min, max) : min - rng.Next(0, min - max);
        }
    }
}
