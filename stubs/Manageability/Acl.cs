// Stand-in for the access-control part of the outside manageability library
// (Intel.Manageability.ACL): the realms and the device's user records.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Intel.Manageability.ACL
{
    /// <summary>
    /// The rights a device user can hold; each service of the device needs one.
    /// </summary>
    public enum Realm
    {
        /// <summary>IDE and serial-over-LAN redirection.</summary>
        IDERRealm = 2,
        /// <summary>Hardware inventory and sensors.</summary>
        HardwareAssetRealm = 3,
        /// <summary>Same realm as HardwareAssetRealm.</summary>
        Hardware = HardwareAssetRealm,
        /// <summary>Power actions, power state and next-boot settings.</summary>
        RemoteControlRealm = 5,
        /// <summary>Clearing and freezing the event log and PET subscriptions.</summary>
        EventManagerRealm = 7,
        /// <summary>Boot capabilities.</summary>
        PowerManagementRealm = 9,
        /// <summary>A second logon factor; no service of the device needs it.</summary>
        SecondFactorAuthenticationRealm = 11,
        /// <summary>Firmware version and general settings.</summary>
        GeneralInfoAndSystemRelatedSettingsRealm = 13,
        /// <summary>Reading the event log.</summary>
        EventLogReaderRealm = 19
    }

    /// <summary>One user of the device and the realms it holds.</summary>
    public class UserRecord
    {
        internal UserRecord(XElement user)
        {
            Realms = user.Elements("Realm").Select(r => (Realm)Enum.Parse(typeof(Realm), r.Value)).ToList();
        }

        /// <summary>The realms the user holds.</summary>
        public List<Realm> Realms { get; private set; }
    }

    /// <summary>The device's users. A user may read its own record; the admin may read every record.</summary>
    public class AccessControlList
    {
        private readonly DeviceConnection _device;

        internal AccessControlList(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>Name of the device's administrator, who holds every realm.</summary>
        public string GetAdminUser()
        {
            return _device.Call("ACL.GetAdminUser").Attribute("Name").Value;
        }

        /// <summary>Record of a digest user; throws ManageabilityException for an unknown user.</summary>
        public UserRecord GetDigestUser(string userName)
        {
            return new UserRecord(_device.Call("ACL.GetDigestUser", new XAttribute("Name", userName)));
        }

        /// <summary>Record of a Kerberos user (DOMAIN\user); throws ManageabilityException for an unknown user.</summary>
        public UserRecord GetKerberosUser(string domainUser)
        {
            return new UserRecord(_device.Call("ACL.GetKerberosUser", new XAttribute("Name", domainUser)));
        }
    }
}
