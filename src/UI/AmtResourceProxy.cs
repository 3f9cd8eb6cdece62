using System.Globalization;
using RALSATOR.RemoteStack.PET;

namespace RALSATOR.UI
{
    /// <summary>
    /// Singleton that gives the texts of platform events (PET): the tables of the event fields and
    /// the culture that time stamps are shown in.
    /// </summary>
    public class AmtResourceProxy
    {
        /// <summary>
        /// Null until Init is first called; later Init calls keep this same object, because
        /// some classes keep it.
        /// </summary>
        private static AmtResourceProxy _instance;

        private IResourceStrategy _resourceStrategy;
        private CultureInfo _cultureInfo;
        private AmtPowerStatesResource _powerStatesResource;
        private AmtEventSensorTypesResource _eventSensorTypesResource;
        private AmtEventSourceTypeResource _eventSourceTypeResource;
        private AmtEntityInstanceResource _entityInstanceResource;
        private AmtSensorDeviceResource _sensorDeviceResource;
        private AmtEntityTypesResource _entityTypesResource;
        private AmtEventTypesResource _eventTypesResource;
        private AmtEventSeverityResource _eventSeverityResource;
        private AmtSensorNumberResource _sensorNumberResource;

        private AmtResourceProxy()
        {
        }

        /// <summary>
        /// This method needs to be called once before accessing Instance. It loads every table.
        /// </summary>
        public static void Init(IResourceStrategy resourceStrategy, CultureInfo cultureInfo)
        {
            if (_instance == null)
                _instance = new AmtResourceProxy();
            _instance.Load(resourceStrategy, cultureInfo);
        }

        private void Load(IResourceStrategy resourceStrategy, CultureInfo cultureInfo)
        {
            _resourceStrategy = resourceStrategy;
            _cultureInfo = cultureInfo;
            _powerStatesResource = new AmtPowerStatesResource(resourceStrategy);
            _eventSensorTypesResource = new AmtEventSensorTypesResource(resourceStrategy);
            _eventSourceTypeResource = new AmtEventSourceTypeResource(resourceStrategy);
            _entityInstanceResource = new AmtEntityInstanceResource(resourceStrategy);
            _sensorDeviceResource = new AmtSensorDeviceResource(resourceStrategy);
            _entityTypesResource = new AmtEntityTypesResource(resourceStrategy);
            _eventTypesResource = new AmtEventTypesResource(resourceStrategy);
            _eventSeverityResource = new AmtEventSeverityResource(resourceStrategy);
            _sensorNumberResource = new AmtSensorNumberResource(resourceStrategy);
        }

        /// <summary>
        /// The shared instance; null if Init has not been called yet.
        /// </summary>
        public static AmtResourceProxy Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The culture that event time stamps are shown in.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get { return _cultureInfo; }
        }

        /// <summary>
        /// The string stored under resourceName, or null when there is none.
        /// </summary>
        public string GetResource(string resourceName)
        {
            return _resourceStrategy.GetResourceString(resourceName);
        }

        public AmtPowerStatesResource PowerStatesResource
        {
            get { return _powerStatesResource; }
        }

        public AmtEventSensorTypesResource EventSensorTypesResource
        {
            get { return _eventSensorTypesResource; }
        }

        public AmtEventSourceTypeResource EventSourceTypeResource
        {
            get { return _eventSourceTypeResource; }
        }

        public AmtEntityInstanceResource EntityInstanceResource
        {
            get { return _entityInstanceResource; }
        }

        public AmtSensorDeviceResource SensorDeviceResource
        {
            get { return _sensorDeviceResource; }
        }

        public AmtEntityTypesResource EntityTypesResource
        {
            get { return _entityTypesResource; }
        }

        /// <summary>
        /// Also gives the offsets of each event type through its byte indexer.
        /// </summary>
        public AmtEventTypesResource EventTypesResource
        {
            get { return _eventTypesResource; }
        }

        public AmtEventSeverityResource EventSeverityResource
        {
            get { return _eventSeverityResource; }
        }

        public AmtSensorNumberResource SensorNumberResource
        {
            get { return _sensorNumberResource; }
        }
    }
}
