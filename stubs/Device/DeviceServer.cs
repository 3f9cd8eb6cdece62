// Device stand-in: a minimal HTTP/1.1 server (plain and TLS) in front of the state of one managed
// device. Every request is "POST /Operation" with an XML body, authenticated by digest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace DeviceStandIn
{
    /// <summary>
    /// Serves one device on 127.0.0.1. The TLS certificate is device.pfx beside the device file; the
    /// subject of a client certificate (or none) is printed for each TLS connection.
    /// Tests start it in-process with Start (port 0 picks a free port) and end it with Stop.
    /// </summary>
    public sealed class DeviceServer : IDisposable
    {
        private const string DigestRealm = "Digest:DeviceStandIn";
        private readonly DeviceState _state;
        private readonly X509Certificate2 _certificate;
        private readonly string _nonce = Guid.NewGuid().ToString("N");
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly TcpListener _http;
        private readonly TcpListener _https;

        private DeviceServer(string deviceFile, int httpPort, int httpsPort)
        {
            _state = new DeviceState(XElement.Load(deviceFile));
            _certificate = new X509Certificate2(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(deviceFile)), "device.pfx"), "");
            _http = Listen(httpPort, false);
            _https = Listen(httpsPort, true);
        }

        /// <summary>Port of plain HTTP.</summary>
        public int HttpPort
        {
            get { return ((IPEndPoint)_http.LocalEndpoint).Port; }
        }

        /// <summary>Port of TLS.</summary>
        public int HttpsPort
        {
            get { return ((IPEndPoint)_https.LocalEndpoint).Port; }
        }

        /// <summary>Loads the device file and starts listening; a port of 0 picks a free one.</summary>
        public static DeviceServer Start(string deviceFile, int httpPort, int httpsPort)
        {
            return new DeviceServer(deviceFile, httpPort, httpsPort);
        }

        /// <summary>Stops listening and closes the open connections; the device's state is dropped.</summary>
        public void Stop()
        {
            _http.Stop();
            _https.Stop();
            lock (_clients)
            {
                _clients.ForEach(c => c.Close());
            }
        }

        /// <summary>Same as Stop.</summary>
        public void Dispose()
        {
            Stop();
        }

        private TcpListener Listen(int port, bool tls)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => Accept(listener, tls)) { IsBackground = true }.Start();
            return listener;
        }

        private void Accept(TcpListener listener, bool tls)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                lock (_clients)
                {
                    _clients.Add(client);
                }
                new Thread(() => Serve(client, tls)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client, bool tls)
        {
            try
            {
                client.NoDelay = true;
                Stream stream = client.GetStream();
                if (tls)
                {
                    // A client certificate is asked for but not required; any one is accepted.
                    var ssl = new SslStream(stream, false, (sender, certificate, chain, errors) => true);
                    // Only TLS 1.2 is offered, so a client limited to another version fails the
                    // handshake and its connection is dropped.
                    ssl.AuthenticateAsServer(_certificate, true, SslProtocols.Tls12, false);
                    Console.WriteLine("TLS client certificate: {0}", ssl.RemoteCertificate == null ? "none" : ssl.RemoteCertificate.Subject);
                    stream = ssl;
                }
                while (ServeRequest(stream))
                {
                }
            }
            catch (Exception)
            {
                // A broken or malformed connection is dropped.
            }
            finally
            {
                lock (_clients)
                {
                    _clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>Answers one request; false when the connection is to be closed.</summary>
        private bool ServeRequest(Stream stream)
        {
            string[] requestLine = (ReadLine(stream) ?? "").Split(' ');
            if (requestLine.Length < 3)
            {
                return false;
            }
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
            {
                if (line == null)
                {
                    return false;
                }
                int colon = Math.Max(line.IndexOf(':'), 0);
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            // Only a body given by Content-Length is read, and a missing length means an empty
            // body. A chunked request body, which an HTTP/1.1 server must accept, is not decoded
            // here.
            var body = new byte[headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0];
            for (int read = 0, n = 1; read < body.Length && n > 0; read += n)
            {
                n = stream.Read(body, read, body.Length - read);
            }

            int status = 200;
            string text;
            string user = Authenticate(requestLine[0], headers.TryGetValue("Authorization", out value) ? value : null);
            if (user == null)
            {
                status = 401;
                text = "Unknown user or wrong password";
            }
            else
            {
                try
                {
                    XElement arguments = body.Length == 0 ? new XElement("Call") : XElement.Parse(Encoding.UTF8.GetString(body));
                    text = _state.Handle(user, requestLine[1].TrimStart('/'), arguments).ToString(SaveOptions.DisableFormatting);
                }
                catch (Exception e)
                {
                    status = e is DeviceRefusal ? ((DeviceRefusal)e).Status : 500;
                    text = e.Message;
                }
            }

            var response = new StringBuilder();
            // The reason phrase is the HttpStatusCode enum name, so 500 gives
            // "InternalServerError" where HTTP servers usually send "Internal Server Error".
            response.AppendFormat("HTTP/1.1 {0} {1}\r\n", status, status == 200 ? "OK" : ((HttpStatusCode)status).ToString());
            response.AppendFormat("Content-Type: {0}; charset=utf-8\r\n", status == 200 ? "text/xml" : "text/plain");
            response.AppendFormat("Content-Length: {0}\r\n", Encoding.UTF8.GetByteCount(text));
            if (status == 401)
            {
                // The one nonce chosen at construction answers every challenge for the server's
                // lifetime, and no stale parameter is sent. RFC 2617 has a fresh nonce made for
                // each 401.
                response.AppendFormat("WWW-Authenticate: Digest realm=\"{0}\", nonce=\"{1}\", qop=\"auth\", algorithm=MD5\r\n", DigestRealm, _nonce);
            }
            response.Append("\r\n").Append(text);
            byte[] message = Encoding.UTF8.GetBytes(response.ToString());
            stream.Write(message, 0, message.Length);
            stream.Flush();
            return !(headers.TryGetValue("Connection", out value) && value.Equals("close", StringComparison.OrdinalIgnoreCase));
        }

        private static string ReadLine(Stream stream)
        {
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
            {
                if (b < 0)
                {
                    return null;
                }
                if (b != '\r')
                {
                    line.Append((char)b);
                }
            }
            return line.ToString();
        }

        /// <summary>The user name when the request carries a valid digest response (RFC 2617, MD5, qop
        /// auth or none), else null: only digest users of the device file are known, so a Kerberos
        /// (Negotiate) or basic logon is refused like an unknown user.</summary>
        private string Authenticate(string method, string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            var p = new Dictionary<string, string> { { "qop", null }, { "nc", "" }, { "cnonce", "" }, { "uri", "" }, { "response", "" } };
            foreach (Match m in Regex.Matches(authorization.Substring(7), @"(\w+)\s*=\s*(?:""([^""]*)""|([^\s,]*))"))
            {
                p[m.Groups[1].Value.ToLowerInvariant()] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            }
            string user;
            string nonce;
            string password = p.TryGetValue("username", out user) ? _state.PasswordOf(user) : null;
            if (password == null || !p.TryGetValue("nonce", out nonce) || nonce != _nonce)
            {
                return null;
            }
            string ha1 = Md5(user + ":" + DigestRealm + ":" + password);
            string ha2 = Md5(method + ":" + p["uri"]);
            string expected = p["qop"] == null
                ? Md5(ha1 + ":" + nonce + ":" + ha2)
                : Md5(ha1 + ":" + nonce + ":" + p["nc"] + ":" + p["cnonce"] + ":" + p["qop"] + ":" + ha2);
            return expected == p["response"].ToLowerInvariant() ? user : null;
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
