/// <summary>
/// An event filter of the event manager: what events it matches and what it does with them.
/// </summary>
public class EventFilterType
{
    public byte FilterConfiguration { get; set; }
    public byte FilterAction { get; set; }
    public byte AlertSubscriptionPolicyID { get; set; }
    public byte DeviceAddress { get; set; }
    public byte EventSensorType { get; set; }
    public byte EventType { get; set; }
    public byte EventOffset { get; set; }
    public byte EventSourceType { get; set; }
    public byte EventSeverity { get; set; }
    public byte SensorNumber { get; set; }
    public byte Entity { get; set; }
    public byte EntityInstance { get; set; }
}
