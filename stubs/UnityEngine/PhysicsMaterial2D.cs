// Stand-in for the engine's UnityEngine.PhysicsMaterial2D: held only (no collision response is simulated).
namespace UnityEngine
{
    public class PhysicsMaterial2D : Object
    {
    }
}
