// Stand-in for the transport of the outside manageability library: every call of the replacement
// goes as one HTTP/HTTPS POST to the device stand-in (stubs/Device), with XML bodies.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Intel.Manageability.Exceptions;

namespace Intel.Manageability
{
    /// <summary>
    /// Sends one operation to the device and returns its XML answer. Transport failures come back as
    /// a ManageabilityException whose innermost exception is the WebException (status kept, inner
    /// exception folded into its message), so callers that look at GetBaseException see it.
    /// Refusals by the device (missing realm, frozen log, ...) come back as ManageabilityException,
    /// or as the exception type that the caller asks for.
    /// </summary>
    internal sealed class DeviceConnection
    {
        private readonly ConnectionInfoEX _info;
        private readonly int _port;
        private readonly X509Certificate2 _clientCertificate;

        internal DeviceConnection(ConnectionInfoEX info)
        {
            _info = info;
            _port = info.Secure ? PortSetting("DEVICE_HTTPS_PORT", 16993) : PortSetting("DEVICE_HTTP_PORT", 16992);
            if (info.Secure && !string.IsNullOrEmpty(info.CertificateSubject))
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                _clientCertificate = store.Certificates.Cast<X509Certificate2>().FirstOrDefault(c => c.Subject == info.CertificateSubject);
                store.Close();
            }
        }

        /// <summary>The device ports are 16992/16993 unless the environment variable names others.</summary>
        private static int PortSetting(string name, int defaultPort)
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable(name), out port) ? port : defaultPort;
        }

        internal XElement Call(string operation, params object[] arguments)
        {
            return Call<ManageabilityException>(operation, arguments);
        }

        internal XElement Call<TRefusal>(string operation, params object[] arguments) where TRefusal : ManageabilityException
        {
            string scheme = _info.Secure ? "https" : "http";
            var request = (HttpWebRequest)WebRequest.Create(new UriBuilder(scheme, _info.Host, _port, operation).Uri);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Timeout = _info.Timeout;
            request.ReadWriteTimeout = _info.Timeout;
            request.ServicePoint.Expect100Continue = false;
            if (_clientCertificate != null)
            {
                request.ClientCertificates.Add(_clientCertificate);
            }
            // The device accepts digest users only; a Kerberos logon offers the
            // process's default credentials, which the device refuses like an unknown user.
            request.Credentials = _info.Auth == ConnectionInfoEX.AuthMethod.KERBEROS
                ? CredentialCache.DefaultCredentials
                : new NetworkCredential(_info.UserName, _info.Password);
            byte[] body = Encoding.UTF8.GetBytes(new XElement("Call", arguments).ToString());
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    return XElement.Load(stream);
                }
            }
            catch (WebException e)
            {
                var response = e.Response as HttpWebResponse;
                if (e.Status == WebExceptionStatus.ProtocolError && response != null && response.StatusCode != HttpStatusCode.Unauthorized)
                {
                    string message;
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        message = reader.ReadToEnd();
                    }
                    throw (TRefusal)Activator.CreateInstance(typeof(TRefusal), message);
                }
                string detail = e.InnerException == null ? "" : " (" + e.InnerException.GetBaseException().Message + ")";
                var flat = new WebException(e.Message + detail, null, e.Status, e.Response);
                throw new ManageabilityException(operation + " failed: " + flat.Message, flat);
            }
        }

        /// <summary>Builds an object of a data class from an element: attributes fill simple properties
        /// (numbers may be written 0x..), child elements fill properties of class type.</summary>
        internal static T Read<T>(XElement element) where T : class
        {
            return (T)Read(typeof(T), element);
        }

        internal static T[] ReadAll<T>(XElement parent) where T : class
        {
            return parent.Elements().Select(Read<T>).ToArray();
        }

        private static object Read(Type type, XElement element)
        {
            if (element == null)
            {
                return null;
            }
            object value = Activator.CreateInstance(type, true);
            foreach (var property in type.GetProperties().Where(p => p.CanWrite))
            {
                XAttribute attribute = element.Attribute(property.Name);
                XElement child = element.Element(property.Name);
                if (attribute != null)
                {
                    property.SetValue(value, Parse(property.PropertyType, attribute.Value));
                }
                else if (child != null)
                {
                    property.SetValue(value, Read(property.PropertyType, child));
                }
            }
            return value;
        }

        private static object Parse(Type type, string text)
        {
            if (type == typeof(byte[]))
            {
                string hex = text.Replace(" ", "");
                return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
            }
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return Convert.ChangeType(Convert.ToUInt64(text.Substring(2), 16), type, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes an object of a data class the way Read reads it.</summary>
        internal static XElement Write(string name, object value)
        {
            var element = new XElement(name);
            foreach (var property in value.GetType().GetProperties())
            {
                object item = property.GetValue(value);
                if (item == null)
                {
                    continue;
                }
                if (Type.GetTypeCode(property.PropertyType) == TypeCode.Object)
                {
                    element.Add(Write(property.Name, item));
                }
                else
                {
                    element.SetAttributeValue(property.Name, Convert.ToString(item, CultureInfo.InvariantCulture));
                }
            }
            return element;
        }
    }
}
