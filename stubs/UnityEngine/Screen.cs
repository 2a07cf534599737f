// Stand-in for the engine's display and device settings (UnityEngine.Screen, Resolution, Cursor,
// CursorLockMode, QualitySettings, SleepTimeout): values that are only held. The screen is
// 1920x1080 until Screen.SetResolution changes it.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        private static int currentWidth = 1920;
        private static int currentHeight = 1080;
        private static int currentRefreshRate = 60;

        public static int width
        {
            get { return currentWidth; }
        }

        public static int height
        {
            get { return currentHeight; }
        }

        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        // Only the current resolution is offered.
        public static Resolution[] resolutions
        {
            get { return new Resolution[] { new Resolution { width = currentWidth, height = currentHeight, refreshRate = currentRefreshRate } }; }
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, true, 60);
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0)
        {
            // Width and height change at once here, while the engine applies a new resolution only
            // after the current frame ends.
            currentWidth = width;
            currentHeight = height;
            fullScreen = fullscreen;
            if (preferredRefreshRate > 0)
            {
                currentRefreshRate = preferredRefreshRate;
            }
        }
    }

    public enum CursorLockMode
    {
        /// <summary>
        /// The engine's enum also has Confined.
        /// </summary>
        None, Locked
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
