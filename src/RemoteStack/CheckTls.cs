using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// A separate TLS handshake with a host, made to tell why a secure connection failed.
    /// </summary>
    public class CheckTls
    {
        /// <summary>
        /// What the handshake showed, in the order Execute tests it.
        /// </summary>
        public enum ResultCode
        {
            success,
            security_channel_error,
            cert_cn_invalid,
            cert_date_invalid,
            invalid_ca,
            invalid_cert,
            client_auth_cert_needed
        }

        private const int TimeoutInMs = 10000;

        // Keeps the certificate that ServerCert is the handle of alive as long as this object.
        private X509Certificate2 _serverCertificate;
        private ResultCode _result;
        private IntPtr _serverCert;

        /// <summary>
        /// What the last Execute showed.
        /// </summary>
        public ResultCode Result
        {
            get { return _result; }
        }

        /// <summary>
        /// Handle of the server's certificate, or zero when none was seen or this platform cannot
        /// build a certificate from a handle (Mono).
        /// </summary>
        public IntPtr ServerCert
        {
            get { return _serverCert; }
        }

        /// <summary>
        /// Connects to host:port and makes a TLS handshake that presents the client certificate
        /// whose handle is given (zero for none), accepting any server certificate so that the
        /// whole handshake is seen. Reads and writes time out after 10 s. Returns false when no TCP
        /// connection could be made; otherwise
        /// Result tells the first of: no server certificate seen (security_channel_error), a
        /// name mismatch, an expired certificate, an untrusted issuer, another certificate fault,
        /// a handshake that failed after the server certificate (client_auth_cert_needed), success.
        /// </summary>
        public bool Execute(string host, int port, IntPtr clientCertificate, IntPtr reserved)
        {
            _result = ResultCode.security_channel_error;
            _serverCert = IntPtr.Zero;
            _serverCertificate = null;

            X509CertificateCollection clientCertificates = new X509CertificateCollection();
            if (clientCertificate != IntPtr.Zero)
            {
                try
                {
                    clientCertificates.Add(new X509Certificate2(clientCertificate));
                }
                catch (PlatformNotSupportedException e)
                {
                    CalteRixLogWriter.Instance.WriteLog(e);
                }
            }

            SslPolicyErrors policyErrors = SslPolicyErrors.None;
            X509ChainStatusFlags chainErrors = X509ChainStatusFlags.NoError;
            bool handshakeFailed = false;
            TcpClient client;
            try
            {
                // Reaches IPv4 and IPv6 hosts alike.
                client = new TcpClient(host, port);
            }
            catch (SocketException e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return false;
            }

            using (client)
            {
                client.ReceiveTimeout = TimeoutInMs;
                client.SendTimeout = TimeoutInMs;
                RemoteCertificateValidationCallback validation = (sender, certificate, chain, errors) =>
                {
                    _serverCertificate = certificate == null ? null : new X509Certificate2(certificate);
                    policyErrors = errors;
                    if (chain != null)
                    {
                        chainErrors = chain.ChainStatus.Aggregate(X509ChainStatusFlags.NoError, (flags, status) => flags | status.Status);
                    }
                    return true;
                };
                using (SslStream stream = new SslStream(client.GetStream(), false, validation))
                {
                    try
                    {
                        stream.AuthenticateAsClient(host, clientCertificates, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                    }
                    catch (Exception e) when (e is AuthenticationException || e is IOException)
                    {
                        CalteRixLogWriter.Instance.WriteLog(e);
                        handshakeFailed = true;
                    }
                }
            }

            _result = Classify(_serverCertificate != null, policyErrors, chainErrors, handshakeFailed);
            if (_serverCertificate != null)
            {
                _serverCert = UsableHandle(_serverCertificate);
            }
            return true;
        }

        private static ResultCode Classify(bool serverCertificateSeen, SslPolicyErrors policyErrors, X509ChainStatusFlags chainErrors, bool handshakeFailed)
        {
            const X509ChainStatusFlags untrusted = X509ChainStatusFlags.UntrustedRoot | X509ChainStatusFlags.PartialChain;

            if (!serverCertificateSeen)
            {
                return ResultCode.security_channel_error;
            }
            if ((policyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0)
            {
                return ResultCode.cert_cn_invalid;
            }
            if ((chainErrors & X509ChainStatusFlags.NotTimeValid) != 0)
            {
                return ResultCode.cert_date_invalid;
            }
            if ((chainErrors & untrusted) != 0)
            {
                return ResultCode.invalid_ca;
            }
            if (policyErrors != SslPolicyErrors.None)
            {
                return ResultCode.invalid_cert;
            }
            return handshakeFailed ? ResultCode.client_auth_cert_needed : ResultCode.success;
        }

        /// <summary>
        /// The certificate's handle when a certificate can be built from it again, else zero.
        /// </summary>
        private static IntPtr UsableHandle(X509Certificate2 certificate)
        {
            try
            {
                new X509Certificate2(certificate.Handle).Reset();
                return certificate.Handle;
            }
            catch (PlatformNotSupportedException)
            {
                return IntPtr.Zero;
            }
        }
    }
}
