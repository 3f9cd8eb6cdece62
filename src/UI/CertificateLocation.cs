namespace RALSATOR.UI
{
    /// <summary>
    /// Where the client certificate of a login comes from.
    /// </summary>
    public enum CertificateLocation
    {
        File = 0,
        PersonalCertificateStorage
    }
}
