// Stand-in for the iOS native plugin's SA.iOS.System namespace: src/ only imports it (IosNativeHelper.cs),
// so this empty type just makes the namespace exist.
namespace SA.iOS.System
{
    internal static class SystemNamespace
    {
    }
}
