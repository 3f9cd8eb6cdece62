using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using RALSATOR.RemoteStack;

namespace RALSATOR
{
    /// <summary>
    /// The process-wide check of server certificates. It applies AmtSystem's rule and records, per
    /// host, what the last handshake showed, so that the login can show the certificate and the
    /// reason a secure connection failed.
    /// </summary>
    public static class CertificateHook
    {
        /// <summary>
        /// What one handshake showed.
        /// </summary>
        public class CaptureInfo
        {
            public X509Certificate2 certificate;
            public SslPolicyErrors sslPolicyErrors;
            public X509ChainStatus[] chainStatus;
        }

        private static readonly object _locker = new object();
        private static readonly Dictionary<string, CaptureInfo> _captures = new Dictionary<string, CaptureInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Makes Validate the server certificate check of every HTTP connection of the process.
        /// Calling it again changes nothing.
        /// </summary>
        public static void Init()
        {
            ServicePointManager.ServerCertificateValidationCallback = Validate;
        }

        /// <summary>
        /// The record of the last handshake with the host of the connection, or null when there
        /// was none.
        /// </summary>
        /// <param name="connectionString">AmtSystem.ConnectionString, "(console_{handle}){host}".</param>
        public static CaptureInfo GetCaptureInfo(string connectionString)
        {
            if (connectionString == null)
            {
                return null;
            }

            // A handshake shows only the host it was made with, and a host shows every console the
            // same certificate, so the record is looked up by the host part.
            string host = connectionString.Substring(connectionString.IndexOf(')') + 1);
            CaptureInfo info;
            lock (_locker)
            {
                _captures.TryGetValue(host, out info);
            }
            return info;
        }

        private static bool Validate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // The sender of an HTTP connection's check is its request.
            HttpWebRequest request = sender as HttpWebRequest;
            if (request != null && certificate != null)
            {
                CaptureInfo info = new CaptureInfo();
                info.certificate = new X509Certificate2(certificate);
                info.sslPolicyErrors = sslPolicyErrors;
                info.chainStatus = chain != null ? chain.ChainStatus : new X509ChainStatus[0];
                lock (_locker)
                {
                    _captures[request.RequestUri.Host] = info;
                }
            }

            return AmtSystem.remoteCertificateValidation(sender, certificate, chain, sslPolicyErrors);
        }
    }
}
