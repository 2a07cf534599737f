// Stand-in for the engine's device inputs (UnityEngine.Gyroscope, TouchScreenKeyboard): there is
// no gyroscope or on-screen keyboard here; the gyroscope holds its values.
namespace UnityEngine
{
    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public class TouchScreenKeyboard
    {
    }
}
