using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace RALSATOR.RemoteStack
{
    public class CertificateOperations
    {
        /// <summary>
        /// Writes all trusted root certificates of the current user to a stream in PEM format.
        /// </summary>
        /// <param name="fs">The stream that receives the PEM formated certificates.</param>
        public static void AllTrustedRootsToPemFile(FileStream fs) {
            // Get the list of all roots
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);

            // Create the PEM file
            Dictionary<string, bool> doneTable = new Dictionary<string, bool>();
            string pemString = "";
            foreach (X509Certificate2 c in store.Certificates) {
                // The thumbprint is used to skip certificates that appear more than once in the
                // store, so each one is written only once.
                if (!doneTable.ContainsKey(c.Thumbprint)) {
                    doneTable.Add(c.Thumbprint, true);
                    // A name line comes before each block. PEM readers ignore text outside the
                    // BEGIN/END markers.
                    string n = "\r\n" + GetCertificateString(c.Subject) + "\r\n";
                    pemString += n;
                    string r = Convert.ToBase64String(c.Export(X509ContentType.Cert));
                    string k = "";
                    // This splits the base64 text into 64-character lines. For example, 1,000
                    // characters become 15 full lines and a last line of 40.
                    while (r.Length > 64) { k += r.Substring(0, 64) + "\r\n"; r = r.Substring(64); }
                    k += r + "\r\n";
                    pemString += "-----BEGIN CERTIFICATE-----\r\n" + k + "-----END CERTIFICATE-----\r\n";

                }
            }

            // Close the store
            store.Close();

            // Convert the PEM string into bytes and write it to the stream.
            byte[] pembytes = Encoding.Default.GetBytes(pemString);
            fs.Write(pembytes, 0, pembytes.Length);
        }

        /// <summary>
        /// Writes all trusted root certificates to a PEM file.
        /// </summary>
        public static void AllTrustedRootsToPemFile(string filename) {
            // The file is created or overwritten, then closed after writing.
            FileStream fs = new FileStream(filename, FileMode.Create);
            AllTrustedRootsToPemFile(fs);
            fs.Close();
        }

        /// <summary>
        /// Given a certificate name in a certificate string, isolate the certificate without the other parts of the name.
        /// </summary>
        public static string GetCertificateString(string certDataStr)
        {
            string r = "";
            // A CN takes precedence over O. The value runs up to the next comma or to the end of
            // the string.
            int i = certDataStr.IndexOf("CN=");
            if (i >= 0)
            {
                r = certDataStr.Substring(i + 3);
                i = r.IndexOf(",");
                if (i > 0) { r = r.Substring(0, i); }
                return r;
            }
            i = certDataStr.IndexOf("O=");
            if (i >= 0)
            {
                r = certDataStr.Substring(i + 2);
				// A quoted O value may itself contain commas, so it is cut at the closing quote
				// instead of at a comma.
				if (r[0] == '"') {
					r = r.Substring(1);
					int q = r.IndexOf("\"");
					if (q >= 0) { r = r.Substring(0, q); }
				} else {
					i = r.IndexOf(",");
					if (i > 0) { r = r.Substring(0, i); }
				}
                return r;
            }
            // This is returned when the name has neither CN nor O.
            return "Unknown";
        }

        /// <summary>
        /// Check if a certificate is valid.
        /// </summary>
        public static X509ChainStatusFlags CheckCertificate(X509Certificate2 cert)
        {
            X509Chain testChain = new X509Chain();
            testChain.ChainPolicy = new X509ChainPolicy();
            // Revocation is not checked, so a revoked certificate can still come back as NoError.
            testChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            bool buildResult = testChain.Build(cert);
            if (buildResult == false)
            {
                foreach (X509ChainElement testChainElement in testChain.ChainElements)
                {
                    // Only the first status of the first element that reports one is returned.
                    // Other problems in the chain are not reported.
                    if (testChainElement.ChainElementStatus.Length > 0) { return testChainElement.ChainElementStatus[0].Status; }
                }
            }
            return X509ChainStatusFlags.NoError;
        }

        /// <summary>
        /// Check if this certificate has the AMT key usage extension to decide if 
        /// this is a AMT agent certificate.
        /// </summary>
        public static bool IsAmtAgentCert(X509Certificate2 cert)
        {
            return HasKeyUse(cert, "2.16.840.1.113741.1.2.2");
        }
        public static bool IsAmtConsoleCert(X509Certificate2 cert)
        {
            return HasKeyUse(cert, "2.16.840.1.113741.1.2.1");
        }
        public static bool HasKeyUse(X509Certificate2 cert, string keyUseOid)
        {
            X509ExtensionEnumerator e = cert.Extensions.GetEnumerator();
            while (e.MoveNext())
            {
                string x = e.Current.Format(false);
                // The match works on the formatted text of each extension and looks for the OID
                // wrapped in parentheses, so it depends on Format including "(oid)" in its output.
                if (x.IndexOf("(" + keyUseOid + ")") >= 0) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Look in the current user certificate store and list all valid server agent certificates.
        /// </summary>
        public static X509Certificate2[] GetValidAgentCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            System.Collections.ArrayList r = new ArrayList();
            foreach (X509Certificate2 c in store.Certificates)
            { if ((CheckCertificate(c) == X509ChainStatusFlags.NoError) && (IsAmtAgentCert(c))) { r.Add(c); } }
            store.Close();
            return (X509Certificate2[])r.ToArray(typeof(X509Certificate2));
        }

        /// <summary>
        /// Look in the current user certificate store and list all valid AMT console front-end certificates.
        /// </summary>
        public static X509Certificate2[] GetValidConsoleCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            System.Collections.ArrayList r = new ArrayList();
            foreach (X509Certificate2 c in store.Certificates)
            { if ((CheckCertificate(c) == X509ChainStatusFlags.NoError) && (IsAmtConsoleCert(c))) { r.Add(c); } }
            store.Close();
            return (X509Certificate2[])r.ToArray(typeof(X509Certificate2));
        }

        /// <summary>
        /// Write a certificate to a PEM file
        /// </summary>
        public static bool CertToPemFile(X509Certificate2 certificate, string filename)
        {
            string pemString = "";
            string rawData = Convert.ToBase64String(certificate.Export(X509ContentType.Cert));
            string m = "";
            while (rawData.Length > 64) { m += rawData.Substring(0, 64) + "\r\n"; rawData = rawData.Substring(64); }
            m += rawData + "\r\n";
            pemString += "-----BEGIN CERTIFICATE-----\r\n" + m + "-----END CERTIFICATE-----\r\n";
            byte[] pembytes = Encoding.Default.GetBytes(pemString);
            FileStream fs = new FileStream(filename, FileMode.Create);
            fs.Write(pembytes, 0, pembytes.Length);
            fs.Close();
            return true;
        }

        // Make a string cert or a key padded to 64 characters and ending in a LF
        private static string MakePadding(string s)
        {
            string r = s;
            string m = "";
            // The result always ends in CRLF. An empty input gives just CRLF.
            while (r.Length > 64) { m += r.Substring(0, 64) + "\r\n"; r = r.Substring(64); }
            m += r + "\r\n";
            return m;
        }

        public static byte[] CertAndKeyToPemData(X509Certificate2 certificate, string password)
        {
            string c = certificate.PrivateKey.ToXmlString(true);
            System.Security.Cryptography.RSA rsa = System.Security.Cryptography.RSA.Create();
            rsa.FromXmlString(c);
            byte[] keyBytes = PrivateKeyToPemData(certificate, password);
            byte[] mycert = certificate.GetRawCertData();
            mycert = UTF8Encoding.ASCII.GetBytes("-----BEGIN CERTIFICATE-----\r\n" + MakePadding(Convert.ToBase64String(mycert, 0, mycert.Length)) + "-----END CERTIFICATE-----\r\n");
            // The output holds the encrypted key block first and the certificate block after it.
            byte[] rv = new byte[keyBytes.Length + mycert.Length];
            keyBytes.CopyTo(rv, 0);
            mycert.CopyTo(rv, keyBytes.Length);
            return rv;
        }

        // From RSA parameters, get the Bouncy Castle key pair.
		private static AsymmetricCipherKeyPair GetRsaKeyPair(RSAParameters rp) 
        { 
            // RSAParameters holds unsigned big-endian bytes, so sign 1 keeps a high first byte
            // from turning the value negative.
            BigInteger modulus = new BigInteger(1, rp.Modulus); 
            BigInteger pubExp = new BigInteger(1, rp.Exponent); 
            RsaKeyParameters pub = new RsaKeyParameters(false,modulus,pubExp); 
            RsaPrivateCrtKeyParameters priv = new RsaPrivateCrtKeyParameters(modulus, 
                                                    pubExp, new BigInteger(1, rp.D),
                                                    new BigInteger(1, rp.P), 
                                                    new BigInteger(1, rp.Q),
                                                    new BigInteger(1, rp.DP),
                                                    new BigInteger(1, rp.DQ),
                                                    new BigInteger(1, rp.InverseQ)); 
            return new AsymmetricCipherKeyPair(pub, priv); 
        } 

		private static byte[] PrivateKeyToPemData(X509Certificate2 certificate, string password)
        {
            string c = certificate.PrivateKey.ToXmlString(true);
            SecureRandom rand = new SecureRandom();
            StringWriter swt = new StringWriter();
            PemWriter pw = new PemWriter(swt);
            System.Security.Cryptography.RSA rsaA = System.Security.Cryptography.RSA.Create();
            rsaA.FromXmlString(c);
            // The key pair is written as a traditional RSA PEM block, encrypted with triple DES in
            // CBC mode under the password. A null password throws here.
            pw.WriteObject(GetRsaKeyPair(rsaA.ExportParameters(true)), "DES-EDE3-CBC", password.ToCharArray(), rand); 
			swt.Flush();
            return UTF8Encoding.ASCII.GetBytes(swt.ToString());
        }

        public static void CertAndKeyToPemFile1(X509Certificate2 certificate, string filename, string password)
        {
            FileStream fs = new FileStream(filename, FileMode.Create);
            byte[] r = CertAndKeyToPemData(certificate, password);
            fs.Write(r, 0, r.Length);
            fs.Close();
        }

        public static void CertAndKeyToPemFile2(X509Certificate2 certificate, FileStream fs, string password)
        {
            // The caller keeps ownership of the stream, and it is left open.
            byte[] r = CertAndKeyToPemData(certificate, password);
            fs.Write(r, 0, r.Length);
        }

        /// <summary>
        /// Take a chain certicate and output the binary form as used by Intel AMT.
        /// </summary>
        public static byte[] CertificateChainToBytes(X509Certificate2[] certificateChain)
        {
            ArrayList certChain = new ArrayList();
            int toatlSize = 0;
            foreach (X509Certificate2 c in certificateChain)
            {
                byte[] rawCert = c.GetRawCertData();
                // The total counts 3 header bytes per certificate so the buffer fits exactly. An
                // empty chain gives an empty array.
                toatlSize += 3 + rawCert.Length;
                certChain.Add(rawCert);
            }
            byte[] r = new byte[toatlSize];
            int ptr = 0;
            foreach (byte[] c in certChain)
            {
                int len = c.Length;
                // Each entry is a 3-byte big-endian length followed by the raw DER bytes, so a
                // certificate must be under 16,777,216 bytes to fit. A 1,234-byte certificate gets
                // the header 00 04 D2.
                r[ptr] = (byte)(len >> 16);
                r[ptr + 1] = (byte)(len >> 8);
                r[ptr + 2] = (byte)(len);
                Array.Copy(c, 0, r, ptr + 3, c.Length);
                ptr += c.Length + 3;
            }
            return r;
        }

        // Check if the certificate is self-trusted. If thats the case, this cert is a root CA cert.
        public static bool IsTrustedCert(X509Certificate2 cert)
        {
            X509Chain testChain = new X509Chain();
            testChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            bool chainIsGood = testChain.Build(cert);
            // A chain that builds with a single element means the certificate is its own issuer
            // and already trusted, so it is treated as a root.
            return chainIsGood && (testChain.ChainElements.Count == 1);
        }

        public enum IssueCertType { SubCA = 0, TlsClientLocal = 1, TlsClientRemote = 2, TlsServer = 3, TlsConfig = 4, AllPermissions = 5, TlsSwitchbox = 6 }

        // Check if the certificate has a "CA=true" basic constraint
        public static bool IsCaCertificate(X509Certificate2 cert)
        {
            // A certificate with no extensions at all, such as an old version 1 certificate,
            // counts as a CA.
            if (cert.Extensions.Count == 0) return true;

            X509ExtensionEnumerator e = cert.Extensions.GetEnumerator();
            while (e.MoveNext())
            {
                X509Extension ext = e.Current;
                // The first basic constraints extension decides the result. A certificate with
                // extensions but no basic constraints is not a CA.
                if (ext.GetType() == typeof(X509BasicConstraintsExtension)) { return ((X509BasicConstraintsExtension)ext).CertificateAuthority; }
            }
            return false;
        }

        // Check if a certificate has a key we can export. This checks if the certificate has a private component
        // and we are able to get that private component in a usable form. This may fail if the key is on a smart card.
        public static bool IsKeyExportable(X509Certificate2 certificate)
        {
            bool rval = true;
            // Reading the key in XML form with the private part forces an export. It throws if
            // there is no private key or it cannot be exported, and both cases give false. A null
            // certificate gives true.
            try { if (certificate != null) { certificate.PrivateKey.ToXmlString(true); } } catch (Exception) { rval = false; }
            return rval;
        }
    }
}
