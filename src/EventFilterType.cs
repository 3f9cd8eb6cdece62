/// <summary>
/// An event filter of the event manager: what events it matches and what it does with them.
/// </summary>
public class EventFilterType
{
    private byte _filterConfiguration;
    private byte _filterAction;
    private byte _alertSubscriptionPolicyID;
    private byte _deviceAddress;
    private byte _eventSensorType;
    private byte _eventType;
    private byte _eventOffset;
    private byte _eventSourceType;
    private byte _eventSeverity;
    private byte _sensorNumber;
    private byte _entity;
    private byte _entityInstance;

    /// <summary>
    /// Configuration bits: 0x80 enabled, 0x40 read-only.
    /// </summary>
    public byte FilterConfiguration
    {
        get { return _filterConfiguration; }
        set { _filterConfiguration = value; }
    }

    /// <summary>
    /// Action bits: 0x01 send an alert, 0x80 log the event.
    /// </summary>
    public byte FilterAction
    {
        get { return _filterAction; }
        set { _filterAction = value; }
    }

    /// <summary>
    /// Alert subscription policy ID of the filter.
    /// </summary>
    public byte AlertSubscriptionPolicyID
    {
        get { return _alertSubscriptionPolicyID; }
        set { _alertSubscriptionPolicyID = value; }
    }

    /// <summary>
    /// Address of the device whose events match.
    /// </summary>
    public byte DeviceAddress
    {
        get { return _deviceAddress; }
        set { _deviceAddress = value; }
    }

    /// <summary>
    /// Sensor type of the events that match.
    /// </summary>
    public byte EventSensorType
    {
        get { return _eventSensorType; }
        set { _eventSensorType = value; }
    }

    /// <summary>
    /// Event type of the events that match.
    /// </summary>
    public byte EventType
    {
        get { return _eventType; }
        set { _eventType = value; }
    }

    /// <summary>
    /// Event offset of the events that match.
    /// </summary>
    public byte EventOffset
    {
        get { return _eventOffset; }
        set { _eventOffset = value; }
    }

    /// <summary>
    /// Source type of the events that match.
    /// </summary>
    public byte EventSourceType
    {
        get { return _eventSourceType; }
        set { _eventSourceType = value; }
    }

    /// <summary>
    /// Severity of the events that match.
    /// </summary>
    public byte EventSeverity
    {
        get { return _eventSeverity; }
        set { _eventSeverity = value; }
    }

    /// <summary>
    /// Sensor number of the events that match.
    /// </summary>
    public byte SensorNumber
    {
        get { return _sensorNumber; }
        set { _sensorNumber = value; }
    }

    /// <summary>
    /// Entity of the events that match.
    /// </summary>
    public byte Entity
    {
        get { return _entity; }
        set { _entity = value; }
    }

    /// <summary>
    /// Entity instance of the events that match.
    /// </summary>
    public byte EntityInstance
    {
        get { return _entityInstance; }
        set { _entityInstance = value; }
    }
}
