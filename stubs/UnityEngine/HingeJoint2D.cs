// Stand-in for the engine's UnityEngine.HingeJoint2D: held only, the joint is not simulated.
namespace UnityEngine
{
    public class HingeJoint2D : Behaviour
    {
    }
}
