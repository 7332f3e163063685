// Stand-in for Managed DirectX DirectInput (Microsoft.DirectX.DirectInput): Manager, DeviceList,
// DeviceInstance, Device and its properties, objects and joystick state. No device is attached:
// Manager.GetDevices returns an empty list. A Device built anyway has no objects, accepts its
// settings, and reads as a centred stick with no button down.
using System;
using System.Collections;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass
    {
        GameControl = 4
    }

    [Flags]
    public enum EnumDevicesFlags
    {
        AttachedOnly = 1
    }

    [Flags]
    public enum CooperativeLevelFlags
    {
        NonExclusive = 2,
        Background = 8
    }

    public enum ParameterHow
    {
        ById = 2
    }

    public struct InputRange
    {
        /// <summary>
        /// The bounds are dropped in this stub; the DirectInput InputRange keeps them as Min and
        /// Max.
        /// </summary>
        public InputRange(int min, int max)
        {
        }
    }

    public struct DeviceInstance
    {
        public Guid InstanceGuid;
    }

    public struct DeviceObjectInstance
    {
        public int ObjectId;
    }

    public class DeviceList : IEnumerable
    {
        private readonly ArrayList instances = new ArrayList();

        public IEnumerator GetEnumerator()
        {
            return instances.GetEnumerator();
        }
    }

    public class DeviceObjectList : IEnumerable
    {
        private readonly ArrayList objects = new ArrayList();

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public static class Manager
    {
        public static DeviceList GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            return new DeviceList();
        }
    }

    public class DeviceProperties
    {
        public bool AxisModeAbsolute { get; set; }

        public void SetRange(ParameterHow parameterHow, int objectId, InputRange range)
        {
        }
    }

    public struct JoystickState
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }

        public byte[] GetButtons()
        {
            return new byte[128];
        }
    }

    public class Device
    {
        public Device(Guid deviceGuid)
        {
            Objects = new DeviceObjectList();
            Properties = new DeviceProperties();
        }

        public DeviceObjectList Objects { get; private set; }

        public DeviceProperties Properties { get; private set; }

        public JoystickState CurrentJoystickState
        {
            get { return new JoystickState(); }
        }

        public void SetCooperativeLevel(IntPtr windowHandle, CooperativeLevelFlags flags)
        {
        }

        public void Acquire()
        {
        }
    }
}
