// Stand-in for the general-information part of the outside manageability library (HLAPI.GeneralInfo).
using System;
using Intel.Manageability;

namespace HLAPI.GeneralInfo
{
    /// <summary>Firmware information of the device.</summary>
    public interface IGeneralInfo
    {
        /// <summary>The device's firmware version (needs GeneralInfoAndSystemRelatedSettingsRealm).</summary>
        Version GetFWVersion();
    }

    internal sealed class GeneralInfoService : IGeneralInfo
    {
        private readonly DeviceConnection _device;

        internal GeneralInfoService(DeviceConnection device)
        {
            _device = device;
        }

        public Version GetFWVersion()
        {
            return new Version(_device.Call("GeneralInfo.GetFWVersion").Attribute("Version").Value);
        }
    }
}
