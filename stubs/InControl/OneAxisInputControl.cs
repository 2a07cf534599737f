// Stand-in for InControl's OneAxisInputControl: one control's value, set from outside (player, tests).
using UnityEngine;

namespace InControl
{
    public class OneAxisInputControl
    {
        public float StateThreshold = 0.5f;

        internal InputDevice device;
        private float value;
        private int changeFrame = -1;

        public float RawValue
        {
            get { return value; }
        }

        public bool IsPressed
        {
            get { return value > StateThreshold; }
        }

        public bool WasPressed
        {
            get { return IsPressed && changeFrame == Time.frameCount; }
        }

        public bool WasReleased
        {
            get { return !IsPressed && changeFrame == Time.frameCount; }
        }

        // Driver call. A change of pressed state counts from the next frame run, as the library
        // samples its devices at the start of each frame.
        public void SetValue(float newValue)
        {
            if (this == InputControl.Null)
            {
                return;
            }
            bool wasPressed = IsPressed;
            value = newValue;
            if (IsPressed != wasPressed)
            {
                changeFrame = Time.frameCount + 1;
            }
            InputManager.OnControlChanged(device);
        }
    }
}
