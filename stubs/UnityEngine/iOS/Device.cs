// Stand-in for the engine's iOS namespace (UnityEngine.iOS): the game only imports it, so it holds
// just the device class the namespace is known by, with no members.
namespace UnityEngine.iOS
{
    public static class Device
    {
    }
}
