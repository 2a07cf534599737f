// Stand-in for the engine's UnityEngine.Animations namespace: src/ only imports it, so it holds nothing usable.
namespace UnityEngine.Animations
{
    internal static class NamespaceMarker
    {
    }
}
