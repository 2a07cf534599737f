// Stand-in for the engine's UnityEngine.Time: advanced only by EngineLoop.RunFrame, one
// EngineLoop.FrameTime of real time per frame, scaled by timeScale for game time.
namespace UnityEngine
{
    public static class Time
    {
        static float frameTime, frameDeltaTime;
        internal static float fixedTime, levelLoadTime;
        internal static bool inFixedStep;

        // Inside FixedUpdate the engine reports the fixed step's time and delta.
        public static float time { get { return inFixedStep ? fixedTime : frameTime; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDeltaTime; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            frameDeltaTime = dt * timeScale;
            frameTime += frameDeltaTime;
        }

        internal static void Reset()
        {
            frameTime = frameDeltaTime = fixedTime = levelLoadTime = 0f;
            unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
            inFixedStep = false;
        }
    }
}
