using System;
using System.Linq;
using Intel.Manageability.AMT.Events;
using RALSATOR.RemoteStack.PET;
using RALSATOR.UI;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// One record of the device's event log. Its PET fields are turned into text through the
    /// tables of AmtResourceProxy each time a text is read.
    /// </summary>
    public class AmtEvent
    {
        private readonly Record _record;

        /// <summary>
        /// Wraps one event-log record.
        /// </summary>
        public AmtEvent(Record record)
        {
            _record = record;
        }

        private static AmtResourceProxy Proxy
        {
            get { return AmtResourceProxy.Instance; }
        }

        /// <summary>
        /// When the event happened.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _record.TimeStamp; }
        }

        /// <summary>
        /// The severity value (0, 1, 2 or one of the bits 0x04 to 0x20).
        /// </summary>
        public byte EventSeverity
        {
            get { return _record.EventSeverity; }
        }

        /// <summary>
        /// The entity type value; 0 means none is given.
        /// </summary>
        public byte Entity
        {
            get { return _record.Entity; }
        }

        public string EventSeverityStr
        {
            get { return Proxy.EventSeverityResource.GetResource(_record.EventSeverity); }
        }

        public string EntityTypeStr
        {
            get { return Proxy.EntityTypesResource.GetResource(_record.Entity); }
        }

        public string EventSensorTypeStr
        {
            get { return Proxy.EventSensorTypesResource.GetResource(_record.EventSensorType); }
        }

        public string EventTypesStr
        {
            get { return Proxy.EventTypesResource.GetResource(_record.EventType); }
        }

        /// <summary>
        /// The offset's text from the offsets of the event type; an offset that the type does not
        /// list is shown as its number.
        /// </summary>
        public string EventOffsetStr
        {
            get
            {
                IPetResourceItem[] offsets = Proxy.EventTypesResource[_record.EventType];
                IPetResourceItem item = offsets == null ? null : offsets.FirstOrDefault(o => o.Key == _record.EventOffset);
                return item == null ? _record.EventOffset.ToString() : item.Value;
            }
        }

        /// <summary>
        /// What happened: the sensor type and the offset's text, e.g. "Temperature, Upper critical - going high".
        /// </summary>
        public string EventDesciption
        {
            get { return EventSensorTypeStr + ", " + EventOffsetStr; }
        }

        public string EventSourceTypeStr
        {
            get { return Proxy.EventSourceTypeResource.GetResource(_record.EventSourceType); }
        }

        public string SensorDeviceStr
        {
            get { return Proxy.SensorDeviceResource.GetResource(_record.DeviceAddress); }
        }

        public string SensorNumberStr
        {
            get { return Proxy.SensorNumberResource.GetResource(_record.SensorNumber); }
        }

        public string EntityInstanceStr
        {
            get { return Proxy.EntityInstanceResource.GetResource(_record.EntityInstance); }
        }

        /// <summary>
        /// The event data bytes in hexadecimal, e.g. "40 13 00 FF FF FF FF FF".
        /// </summary>
        public string EventDataStr
        {
            get { return _record.EventData == null ? String.Empty : String.Join(" ", _record.EventData.Select(b => b.ToString("X2"))); }
        }
    }
}
