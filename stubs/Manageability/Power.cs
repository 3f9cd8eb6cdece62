// Stand-in for the power part of the outside manageability library (Intel.Manageability.Power).
using System;

namespace Intel.Manageability.Power
{
    /// <summary>Power state of the device's operating system.</summary>
    public enum PowerState
    {
        /// <summary>Running.</summary>
        ON,
        /// <summary>Sleeping with memory kept.</summary>
        SLEEPING,
        /// <summary>Suspended to disk.</summary>
        HIBERNATED,
        /// <summary>Soft off.</summary>
        OFF,
        /// <summary>Not known to the device.</summary>
        NOT_PRESENT
    }

    /// <summary>The operating system's power state as read from the device.</summary>
    public class OSPowerState
    {
        internal OSPowerState(PowerState state)
        {
            PowerState = state;
        }

        /// <summary>The state.</summary>
        public PowerState PowerState { get; private set; }
    }

    /// <summary>
    /// Power actions (all need RemoteControlRealm). Power-up, power cycle and reset boot the device,
    /// which takes the pending next-boot setting; the device refuses a power-up while on and the
    /// other actions while off.
    /// </summary>
    public class PowerService
    {
        private readonly DeviceConnection _device;

        internal PowerService(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>The current power state.</summary>
        public OSPowerState CurrentOSPowerState
        {
            get
            {
                string state = _device.Call("Power.State").Attribute("PowerState").Value;
                return new OSPowerState((PowerState)Enum.Parse(typeof(PowerState), state));
            }
        }

        /// <summary>Turns the device off.</summary>
        public void PowerDown()
        {
            _device.Call("Power.PowerDown");
        }

        /// <summary>Turns the device on and boots it.</summary>
        public void Powerup()
        {
            _device.Call("Power.Powerup");
        }

        /// <summary>Turns the device off and on again and boots it.</summary>
        public void PowerCycle()
        {
            _device.Call("Power.PowerCycle");
        }

        /// <summary>Resets the running device and boots it.</summary>
        public void Reset()
        {
            _device.Call("Power.Reset");
        }
    }
}
