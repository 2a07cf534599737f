// Stand-in for the engine's UnityEngine.Assertions namespace: src/ only imports it, so it holds nothing usable.
namespace UnityEngine.Assertions
{
    internal static class NamespaceMarker
    {
    }
}
