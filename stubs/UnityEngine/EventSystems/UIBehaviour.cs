// Stand-in for the engine's UI event system base (UnityEngine.EventSystems.UIBehaviour).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
