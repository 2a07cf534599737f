// Stand-in for the engine's UnityEngine.Application (with AsyncOperation, RuntimePlatform,
// SystemLanguage): data folders and platform settable by the player and the tests, scene loads
// handed to EngineLoop, Quit ends the run.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// These are settable in this stub, unlike Unity, where the data paths, platform and
        /// language are read-only and come from the running platform; Reset sets them back to the
        /// values below.
        /// </summary>
        public static string persistentDataPath { get; set; }
        public static string streamingAssetsPath { get; set; }
        public static RuntimePlatform platform { get; set; }
        public static SystemLanguage systemLanguage { get; set; }
        public static int targetFrameRate { get; set; }
        /// <summary>
        /// Always false in this stub, unlike Unity, which reports true while its splash screen is
        /// showing.
        /// </summary>
        public static bool isShowingSplashScreen { get { return false; } }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        static Application()
        {
            Reset();
        }

        internal static void Reset()
        {
            persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
            streamingAssetsPath = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
            platform = RuntimePlatform.LinuxPlayer;
            systemLanguage = SystemLanguage.English;
            targetFrameRate = -1;
            loadedLevel = 0;
            loadedLevelName = "";
        }

        public static void Quit()
        {
            EngineLoop.QuitRequested = true;
        }

        public static void LoadLevel(string name)
        {
            EngineLoop.RequestScene(name, null);
        }

        // Activation waits while allowSceneActivation is false.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var load = new AsyncOperation();
            EngineLoop.RequestScene(levelName, load);
            return load;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Finnish = 13,
        French = 14,
        German = 15,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Polish = 27,
        Portuguese = 28,
        Russian = 30,
        Slovenian = 33,
        Spanish = 34,
        Turkish = 37,
        ChineseSimplified = 40,
        Unknown = 42
    }
}
