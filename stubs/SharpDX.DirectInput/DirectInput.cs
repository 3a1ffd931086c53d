// Stand-in for SharpDX.DirectInput, the managed binding of DirectInput, which no package in reach
// serves. It has the types and members 118's game-pad manager uses; there is no input device
// here, so GetDevices finds none and no Joystick is ever opened.
using System;
using System.Collections.Generic;

namespace SharpDX.DirectInput
{
    public enum DeviceType
    {
        Gamepad,
        FirstPerson
    }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; set; }

        public DeviceType Type { get; set; }
    }

    public class DirectInput : IDisposable
    {
        public IList<DeviceInstance> GetDevices()
        {
            return new List<DeviceInstance>();
        }

        public void Dispose()
        {
        }
    }

    public class JoystickState
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Z { get; set; }
        public int RotationX { get; set; }
        public int RotationY { get; set; }
        public int RotationZ { get; set; }
        // Centred (-1), as GamePad reads a hat at rest.
        public int[] PointOfViewControllers { get; } = { -1 };
        public bool[] Buttons { get; } = new bool[0];
    }

    public class Joystick : IDisposable
    {
        public Joystick(DirectInput directInput, Guid deviceGuid)
        {
            throw new NotSupportedException("no DirectInput device here");
        }

        public void Acquire()
        {
        }

        public JoystickState GetCurrentState()
        {
            return new JoystickState();
        }

        public void Dispose()
        {
        }
    }
}
