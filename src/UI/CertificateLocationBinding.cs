/*
 * Wraps certificate data for bound list controls: a struct pairs a CertificateLocation with its
 * display string, and a class exposes an X509Certificate2 together with a name to show.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    internal struct CertificateLocationBinding
    {
        private readonly CertificateLocation _certificateLocation;
        private readonly string _certificateLocationString;

        public CertificateLocation CertificateLocation
        {
            get { return _certificateLocation; }
        }

        public string CertificateLocationString
        {
            get { return _certificateLocationString; }
        }

        public CertificateLocationBinding(CertificateLocation CertificateLocation, string CertificateLocationString)
        {
            _certificateLocationString = CertificateLocationString;
            _certificateLocation = CertificateLocation;
        }
    }

    internal class X509Certificate2Binding
    {
        private readonly X509Certificate2 _certificate;

        public X509Certificate2Binding(X509Certificate2 certificate)
        {
            _certificate = certificate;
        }

        public string CertificateName
        {
            // A null FriendlyName counts as empty, so a certificate without a friendly name shows
            // its Subject.
            get { return ((_certificate.FriendlyName ?? "").Length > 0) ? _certificate.FriendlyName : _certificate.Subject; }
        }

        public X509Certificate2 Certificate
        {
            get { return _certificate; }
        }
    }

}
