// Stand-in for InControl's InputControl: a device's control; Null is the all-zero control of a missing one.
namespace InControl
{
    public class InputControl : OneAxisInputControl
    {
        public static readonly InputControl Null = new InputControl(InputControlType.None);

        public readonly InputControlType Target;

        public InputControl(InputControlType target)
        {
            Target = target;
        }
    }
}
