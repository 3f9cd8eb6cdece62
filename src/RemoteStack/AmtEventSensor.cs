using Intel.Manageability.HardwareAssets;
using RALSATOR.UI;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// One sensor of the device. Its PET fields are turned into text through the tables of
    /// AmtResourceProxy, as AmtEvent does for the records of the event log.
    /// </summary>
    public class AmtEventSensor
    {
        private readonly Sensor _sensor;

        /// <summary>
        /// Wraps one sensor of the hardware assets.
        /// </summary>
        public AmtEventSensor(Sensor sensor)
        {
            _sensor = sensor;
        }

        private static AmtResourceProxy Proxy
        {
            get { return AmtResourceProxy.Instance; }
        }

        /// <summary>
        /// The number of the sensor.
        /// </summary>
        public byte SensorNumber
        {
            get { return _sensor.SensorNumber; }
        }

        /// <summary>
        /// The event offset of the sensor's current state.
        /// </summary>
        public byte EventOffset
        {
            get { return _sensor.EventOffset; }
        }

        /// <summary>
        /// The entity the sensor watches, e.g. "Processor".
        /// </summary>
        public string EntityStr
        {
            get { return Proxy.EntityTypesResource.GetResource(_sensor.Entity); }
        }

        public string EventSensorTypeStr
        {
            get { return Proxy.EventSensorTypesResource.GetResource(_sensor.EventSensorType); }
        }

        public string EventTypeStr
        {
            get { return Proxy.EventTypesResource.GetResource(_sensor.EventType); }
        }

        public string EventSourceTypeStr
        {
            get { return Proxy.EventSourceTypeResource.GetResource(_sensor.EventSourceType); }
        }

        public string EventSeverityStr
        {
            get { return Proxy.EventSeverityResource.GetResource(_sensor.EventSeverity); }
        }
    }
}
