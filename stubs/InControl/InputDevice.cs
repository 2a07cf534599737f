// Stand-in for InControl's InputDevice: a gamepad whose controls are set from outside (player, tests).
using System.Collections.Generic;

namespace InControl
{
    public class InputDevice
    {
        public static readonly InputDevice Null = new InputDevice();

        private static readonly InputControlType[] standardControls =
        {
            InputControlType.LeftStickUp, InputControlType.LeftStickDown, InputControlType.LeftStickLeft, InputControlType.LeftStickRight,
            InputControlType.DPadUp, InputControlType.DPadDown, InputControlType.DPadLeft, InputControlType.DPadRight,
            InputControlType.Action1, InputControlType.Action2, InputControlType.Action3, InputControlType.Action4,
            InputControlType.LeftBumper, InputControlType.RightBumper, InputControlType.LeftTrigger, InputControlType.RightTrigger,
            InputControlType.Back, InputControlType.Start
        };

        private readonly Dictionary<InputControlType, InputControl> controls = new Dictionary<InputControlType, InputControl>();

        public string Name { get; protected set; }
        public float LeftVibration { get; private set; }
        public float RightVibration { get; private set; }

        private InputDevice()
        {
            Name = "None";
        }

        // A device with the standard gamepad controls (sticks, d-pad, Action1-4, bumpers, triggers, Back, Start).
        public InputDevice(string name)
        {
            Name = name;
            foreach (InputControlType target in standardControls)
            {
                AddControl(target);
            }
        }

        public InputControl AddControl(InputControlType target)
        {
            InputControl control = new InputControl(target);
            control.device = this;
            controls[target] = control;
            return control;
        }

        public bool HasControl(InputControlType target)
        {
            return controls.ContainsKey(target);
        }

        public InputControl GetControl(InputControlType target)
        {
            InputControl control;
            return controls.TryGetValue(target, out control) ? control : InputControl.Null;
        }

        // The button that went down this frame, else one held, else the Null control; sticks and analogs are not buttons.
        public InputControl AnyButton
        {
            get
            {
                InputControl held = InputControl.Null;
                foreach (InputControl control in controls.Values)
                {
                    if ((control.Target >= InputControlType.LeftStickUp && control.Target <= InputControlType.LeftStickRight) || control.Target >= InputControlType.Analog0)
                    {
                        continue;
                    }
                    if (control.WasPressed)
                    {
                        return control;
                    }
                    if (control.IsPressed && held == InputControl.Null)
                    {
                        held = control;
                    }
                }
                return held;
            }
        }

        public InputControl LeftStickUp { get { return GetControl(InputControlType.LeftStickUp); } }
        public InputControl LeftStickDown { get { return GetControl(InputControlType.LeftStickDown); } }
        public InputControl LeftStickLeft { get { return GetControl(InputControlType.LeftStickLeft); } }
        public InputControl LeftStickRight { get { return GetControl(InputControlType.LeftStickRight); } }
        public InputControl DPadUp { get { return GetControl(InputControlType.DPadUp); } }
        public InputControl DPadDown { get { return GetControl(InputControlType.DPadDown); } }
        public InputControl DPadLeft { get { return GetControl(InputControlType.DPadLeft); } }
        public InputControl DPadRight { get { return GetControl(InputControlType.DPadRight); } }
        public InputControl Action1 { get { return GetControl(InputControlType.Action1); } }
        public InputControl Action2 { get { return GetControl(InputControlType.Action2); } }
        public InputControl Action3 { get { return GetControl(InputControlType.Action3); } }
        public InputControl Action4 { get { return GetControl(InputControlType.Action4); } }
        public InputControl LeftBumper { get { return GetControl(InputControlType.LeftBumper); } }
        public InputControl RightBumper { get { return GetControl(InputControlType.RightBumper); } }
        public InputControl LeftTrigger { get { return GetControl(InputControlType.LeftTrigger); } }
        public InputControl RightTrigger { get { return GetControl(InputControlType.RightTrigger); } }

        public void Vibrate(float intensity)
        {
            Vibrate(intensity, intensity);
        }

        /// <summary>
        /// This stub drives no motor: the two strengths are only stored in LeftVibration and
        /// RightVibration, where a rumble-capable device under InControl would be told to vibrate.
        /// </summary>
        public void Vibrate(float leftMotor, float rightMotor)
        {
            LeftVibration = leftMotor;
            RightVibration = rightMotor;
        }
    }
}
