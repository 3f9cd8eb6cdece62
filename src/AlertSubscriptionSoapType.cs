/// <summary>
/// An alert subscription of the event manager service; Address holds the subscriber's address.
/// </summary>
public class AlertSubscriptionSoapType
{
    private AddressValue _address;

    /// <summary>
    /// The subscriber's address.
    /// </summary>
    public AddressValue Address
    {
        get { return _address; }
        set { _address = value; }
    }

    /// <summary>
    /// The address text.
    /// </summary>
    public class AddressValue
    {
        private string _value;

        /// <summary>
        /// The address as text.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
