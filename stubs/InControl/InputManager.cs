// Stand-in for InControl's InputManager: the attached devices and the one last used.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace InControl
{
    public static class InputManager
    {
        private static readonly List<InputDevice> devices = new List<InputDevice>();
        private static InputDevice activeDevice;

        public static ReadOnlyCollection<InputDevice> Devices { get; } = devices.AsReadOnly();

        // The attached device whose control changed last, else InputDevice.Null; never null.
        public static InputDevice ActiveDevice
        {
            get { return activeDevice ?? InputDevice.Null; }
        }

        /// <summary>
        /// A device joins only through this call in this stub, unlike InControl, which also
        /// attaches the gamepads it detects by itself.
        /// </summary>
        public static void AttachDevice(InputDevice inputDevice)
        {
            if (!devices.Contains(inputDevice))
            {
                devices.Add(inputDevice);
            }
        }

        public static void DetachDevice(InputDevice inputDevice)
        {
            devices.Remove(inputDevice);
            if (activeDevice == inputDevice)
            {
                activeDevice = null;
            }
        }

        internal static void OnControlChanged(InputDevice inputDevice)
        {
            if (inputDevice != null && devices.Contains(inputDevice))
            {
                activeDevice = inputDevice;
            }
        }
    }
}
