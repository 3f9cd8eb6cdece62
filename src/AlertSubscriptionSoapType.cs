/// <summary>
/// An alert subscription of the event manager service; Address holds the subscriber's address.
/// </summary>
public class AlertSubscriptionSoapType
{
    public AddressValue Address { get; set; }

    /// <summary>
    /// The address text.
    /// </summary>
    public class AddressValue
    {
        public string Value { get; set; }
    }
}
