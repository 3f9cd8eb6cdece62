// Stand-in for the event part of the outside manageability library (Intel.Manageability.Events and
// Intel.Manageability.AMT.Events): the device's event log and its PET alert subscriptions.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Intel.Manageability.AMT.Events;
using Intel.Manageability.Exceptions;

namespace Intel.Manageability.AMT.Events
{
    /// <summary>
    /// One event-log record in PET (platform event trap) form. The byte fields carry the numbers of the
    /// PET and IPMI specifications; the console turns them into text.
    /// </summary>
    public class Record
    {
        private Record()
        {
        }

        /// <summary>When the event happened (local time).</summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>Address of the device that holds the sensor (the "sensor device").</summary>
        public byte DeviceAddress { get; private set; }

        /// <summary>Sensor type, e.g. 0x01 temperature, 0x04 fan, 0x0F system firmware progress.</summary>
        public byte EventSensorType { get; private set; }

        /// <summary>Event/reading type, e.g. 0x01 threshold, 0x6F sensor-specific.</summary>
        public byte EventType { get; private set; }

        /// <summary>Event offset within the event type.</summary>
        public byte EventOffset { get; private set; }

        /// <summary>Event source type, e.g. 0x68 ASF, 0x20 IPMI.</summary>
        public byte EventSourceType { get; private set; }

        /// <summary>Severity: 0x01 monitor, 0x02 information, 0x04 OK, 0x08 non-critical, 0x10 critical, 0x20 non-recoverable.</summary>
        public byte EventSeverity { get; private set; }

        /// <summary>Number of the sensor that raised the event.</summary>
        public byte SensorNumber { get; private set; }

        /// <summary>Entity the sensor watches, e.g. 0x03 processor, 0x07 system board, 0x22 BIOS.</summary>
        public byte Entity { get; private set; }

        /// <summary>Instance of that entity.</summary>
        public byte EntityInstance { get; private set; }

        /// <summary>The eight event data bytes.</summary>
        public byte[] EventData { get; private set; }
    }

    /// <summary>The device's event log; it holds at most 390 records and takes none while frozen.</summary>
    public class EventLog
    {
        private readonly DeviceConnection _device;

        internal EventLog(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>Empties the log (needs EventManagerRealm); refused while the log is frozen.</summary>
        public void ClearLog()
        {
            _device.Call("Log.ClearLog");
        }

        /// <summary>Whether the log is frozen.</summary>
        public bool IsLogFrozen()
        {
            return (bool)_device.Call("Log.IsLogFrozen").Attribute("Frozen");
        }

        /// <summary>Freezes or thaws the log (needs EventManagerRealm).</summary>
        public void FreezeLog(bool freeze)
        {
            _device.Call("Log.FreezeLog", new XAttribute("Frozen", freeze));
        }

        /// <summary>Number of records in the log.</summary>
        public int GetCurrentNumberOfRecords()
        {
            return (int)_device.Call("Log.GetCurrentNumberOfRecords").Attribute("Count");
        }

        /// <summary>All records, oldest first (needs EventLogReaderRealm or EventManagerRealm).</summary>
        public Record[] GetAllRecords()
        {
            return DeviceConnection.ReadAll<Record>(_device.Call("Log.GetAllRecords"));
        }
    }
}

namespace Intel.Manageability.Events
{
    /// <summary>The device's event services.</summary>
    public interface IEvents
    {
        /// <summary>The event log.</summary>
        EventLog Log { get; }

        /// <summary>The PET alert subscriptions.</summary>
        PETEvents PETEvents { get; }
    }

    /// <summary>
    /// Which events raise an alert: each field must match the event, where 0xFF (0 for entity,
    /// entity instance and severity, 0x0F for the offset) matches any value.
    /// </summary>
    public class Filter
    {
        private Filter()
        {
        }

        /// <summary>Creates a filter that sends an alert and does not log.</summary>
        public Filter(byte deviceAddress, byte eventSensorType, byte eventOffset, byte eventSourceType, byte eventSeverity,
            byte sensorNumber, byte entity, byte entityInstance, byte policyId, byte eventType)
        {
            DeviceAddress = deviceAddress;
            EventSensorType = eventSensorType;
            EventOffset = eventOffset;
            EventSourceType = eventSourceType;
            EventSeverity = eventSeverity;
            SensorNumber = sensorNumber;
            Entity = entity;
            EntityInstance = entityInstance;
            PolicyID = policyId;
            EventType = eventType;
            SendAlert = true;
        }

        /// <summary>Alert (policy) the filter belongs to.</summary>
        public byte PolicyID { get; private set; }

        /// <summary>Address of the device that holds the sensor.</summary>
        public byte DeviceAddress { get; private set; }

        /// <summary>Entity the sensor watches.</summary>
        public byte Entity { get; private set; }

        /// <summary>Instance of that entity.</summary>
        public byte EntityInstance { get; private set; }

        /// <summary>Event offset.</summary>
        public byte EventOffset { get; private set; }

        /// <summary>Sensor type.</summary>
        public byte EventSensorType { get; private set; }

        /// <summary>Severity.</summary>
        public byte EventSeverity { get; private set; }

        /// <summary>Event source type.</summary>
        public byte EventSourceType { get; private set; }

        /// <summary>Event/reading type.</summary>
        public byte EventType { get; private set; }

        /// <summary>Sensor number.</summary>
        public byte SensorNumber { get; private set; }

        /// <summary>A matching event sends an alert to the subscribers.</summary>
        public bool SendAlert { get; set; }

        /// <summary>A matching event is written to the event log.</summary>
        public bool LogOnEvent { get; set; }
    }

    /// <summary>A subscription of one destination to one alert (policy) of the device.</summary>
    public class PETSubscription
    {
        private PETSubscription()
        {
        }

        /// <summary>Creates a subscription to be passed to PETEvents.Subscribe.</summary>
        public PETSubscription(string destination, byte filterId, string communityString)
        {
            Destination = destination;
            FilterID = filterId;
            CommunityString = communityString;
        }

        /// <summary>Address (IPv4 or IPv6 text) the alerts go to.</summary>
        public string Destination { get; private set; }

        /// <summary>The alert (policy id) subscribed to.</summary>
        public byte FilterID { get; private set; }

        /// <summary>SNMP community string of the alerts.</summary>
        public string CommunityString { get; private set; }

        /// <summary>
        /// The alert's filter. Left null before Subscribe, the device uses its filter for the alert, or
        /// one that matches every event; Subscribe fills it in.
        /// </summary>
        public Filter Filter { get; set; }

        /// <summary>The device's number for the subscription; set by Subscribe and EnumerateSubscriptions.</summary>
        public uint Handle { get; internal set; }
    }

    /// <summary>The device's PET alert subscriptions (all calls need EventManagerRealm).</summary>
    public class PETEvents
    {
        private readonly DeviceConnection _device;

        internal PETEvents(DeviceConnection device)
        {
            _device = device;
        }

        /// <summary>Adds the subscription and fills in its Handle and Filter; throws
        /// PETEventsManageabilityException when the device refuses it (e.g. already subscribed).</summary>
        public void Subscribe(PETSubscription subscription)
        {
            var stored = DeviceConnection.Read<PETSubscription>(_device.Call<PETEventsManageabilityException>(
                "PET.Subscribe", DeviceConnection.Write("Subscription", subscription)));
            subscription.Handle = stored.Handle;
            subscription.Filter = stored.Filter;
        }

        /// <summary>Removes the subscription (by Handle; by destination and alert when Handle is 0).</summary>
        public void UnSubscribe(PETSubscription subscription)
        {
            _device.Call<PETEventsManageabilityException>("PET.UnSubscribe", DeviceConnection.Write("Subscription", subscription));
        }

        /// <summary>All subscriptions of the device.</summary>
        public Collection<PETSubscription> EnumerateSubscriptions()
        {
            return new Collection<PETSubscription>(
                DeviceConnection.ReadAll<PETSubscription>(_device.Call<PETEventsManageabilityException>("PET.EnumerateSubscriptions")).ToList());
        }
    }

    internal sealed class EventsService : IEvents
    {
        internal EventsService(DeviceConnection device)
        {
            Log = new EventLog(device);
            PETEvents = new PETEvents(device);
        }

        public EventLog Log { get; private set; }

        public PETEvents PETEvents { get; private set; }
    }
}
