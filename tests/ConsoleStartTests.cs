using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DeviceStandIn;
using RALSATOR.RemoteStack;
using RALSATOR.UI;
using Xunit;
using static RALSATOR.Tests.TerminalTests;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The start of the console, from opening a session to the console window and its close,
    /// through AmtConsole as a host calls it, against the device stand-in, and the rules it rests
    /// on: the realm gate, TLS before plain HTTP and which failure is reported, the TLS check that
    /// tells why a secure connection failed. TLS logins need the device stand-in's certificate
    /// trusted, as README's install step does.
    /// </summary>
    public class ConsoleStartTests
    {
        private const uint NoError = (uint)AmtConsoleErrors.NoError;
        private const uint InvalidParam = (uint)AmtConsoleErrors.InvalidParam;
        private const uint UserCanceled = (uint)AmtConsoleErrors.UserCanceled;
        private const uint ForceTls = (uint)AmtAuthFlags.RALSATOR_FORCE_TLS;
        private readonly AmtConsole _console = new AmtConsole();
        private readonly ErrorMessagesResourceProxy _errors = ErrorMessagesResourceProxy.Instance;

        // A self-signed P-256 certificate for CN=localhost that no machine trusts (empty password).
        private const string UntrustedPfx =
            "MIIDggIBAzCCA0gGCSqGSIb3DQEHAaCCAzkEggM1MIIDMTCCAicGCSqGSIb3DQEHBqCCAhgwggIUAgEAMIICDQYJKoZIhvcN" +
            "AQcBMBwGCiqGSIb3DQEMAQMwDgQI1c0n+MXrB4wCAggAgIIB4CPLRZW1WjTjHX+5dSprpp/38+/bY7HrKnAPkK71QefvM3pz" +
            "oefIeR+4S1alU/ZnaA9PrNKqg+B1ShjvPk6Q3T4NorQrJbmrj15e6XCNPDdH9ErbB/HCytIdn6n+2+xghj4kawOpXS3OUYZX" +
            "UEuOelhOcZ8g4KItpC9xP5O4kBO4fxkNNupD9gXOfa3s/XH/BjZlwJLYZnzYzwoD9A8ywQhZzrJ16LrQAjDQK52HYLKIUpDq" +
            "mUekyDLZ7RNePS4tI2oidsCqpDQAvIISjPJAiDtyE5yvFv9al0e6JmIFLr2TC3w7AgKupSpRodlZo3AZqow+SSjl4clGa/1f" +
            "7vIjYmI7O0ajNoLDLYcYSuSqsjwSXeNrNedjv6qZyQ2w5KvpTdV8r3JAVq0MNV1oJh/hmMW+P8pwPgjn1SxwB1gGjOPdWJ7x" +
            "4PeaewL/9WXnfQuJAkHDdMV1hRRgna/LtMQVdxlmiQBHk8/XBBtLqq3ELzD4qo5sJVSsyDwoGKcIXzpls/al+6HKIcEWFmeP" +
            "WflQtlUqaF0BzrJDrBwbwm51bPqPyIbsiTRoaxwrAcyankHp+m3JI+0SzXpBamcOE8G6mkSWrw+MDGWUf0ej4vrKLR7LDT37" +
            "EcHoz2q1HrSS5suDzDCCAQIGCSqGSIb3DQEHAaCB9ASB8TCB7jCB6wYLKoZIhvcNAQwKAQKggbQwgbEwHAYKKoZIhvcNAQwB" +
            "AzAOBAh/hMnHfLYhEQICCAAEgZAwWW28SdNwg4oyfHac9E+2ilqHjkm/xKqr/zmQtFL5eP0aFIx7tNRa3nTSa0HTt1pXpoWu" +
            "6PJiHauouMY4psbMqezh6814O1NTZN/mzqmPt9NfkM3TzmbM2uNHpIHtl1G0H7DcRIUSkPXH9hu2AYDhaz85XF6mc8mr0gac" +
            "inTTMWksFChSrROdb2LjRANaS1ExJTAjBgkqhkiG9w0BCRUxFgQUeJCz2qsWcdeyex2YyoIPuBhV62kwMTAhMAkGBSsOAwIa" +
            "BQAEFPWWlRKnjGEB+kLulEa/6YtT1bGmBAhoYSou9BTUfAICCAA=";

        #region Registry, brand and theme

        [Fact]
        public void ConsoleOpenRegistersEachConsoleUnderANewHandleWithItsBrand()
        {
            uint first = Open("Brand A");
            uint second = Open("Brand B");

            Assert.NotEqual(0u, first);
            Assert.NotEqual(first, second);
            Assert.Equal("Brand A", AmtConsole.GetBrand(first));
            Assert.Contains("Brand B", AmtConsole.GetMessageBoxCaption(second));
        }

        [Fact]
        public void ConsoleRemoveHandleDropsTheConsoleOnce()
        {
            uint handle = Open("Brand A");

            Assert.Equal(NoError, AmtConsole.ConsoleRemoveHandle(handle));
            Assert.Equal(InvalidParam, AmtConsole.ConsoleRemoveHandle(handle));
            Assert.Equal("Calterix", AmtConsole.GetBrand(handle));
        }

        [Fact]
        public void ConsoleSetThemeChangesOneConsoleAndRefusesAnUndefinedTheme()
        {
            uint first = Open("Brand A");
            uint second = Open("Brand B");

            Assert.Equal(NoError, _console.ConsoleSetTheme(first, (uint)AmtUiTheme.System));
            Assert.IsType<ToolStripSystemRenderer>(ThemeManager.Instance.GetToolStripRenderer(first));
            Assert.IsType<ToolStripProfessionalRenderer>(ThemeManager.Instance.GetToolStripRenderer(second));

            Assert.Equal(InvalidParam, _console.ConsoleSetTheme(first, 7));
            Assert.IsType<ToolStripSystemRenderer>(ThemeManager.Instance.GetToolStripRenderer(first));
            Assert.Equal(InvalidParam, _console.ConsoleSetTheme(0, (uint)AmtUiTheme.System));
        }

        #endregion

        #region Connection properties and login

        [Fact]
        public void ConnectionPropertiesAskForAHostAndReturnTheValuesConfirmed()
        {
            Task<string> driver = Task.Run(() =>
            {
                Form dialog = Next(f => f is AmtConsoleLogin);
                Do(dialog, () =>
                {
                    Find<TextBox>(dialog, "_textBoxHostname").Text = "";
                    Find<Button>(dialog, "_btnLogin").PerformClick();
                });
                // Mono's message box is a form that draws its text itself.
                Form box = Next(f => !(f is AmtConsoleLogin));
                string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Do(box, box.Close);
                // Once the box has returned, the dialog focuses the host name.
                TextBox hostName = Find<TextBox>(dialog, "_textBoxHostname");
                TerminalTests.WaitFor(() => (bool)dialog.Invoke(new Func<bool>(() => dialog.ActiveControl == hostName)));
                Do(dialog, () =>
                {
                    hostName.Text = "pc2.example";
                    Find<Button>(dialog, "_btnLogin").PerformClick();
                });
                return message;
            });

            string description = "Lab", host = "pc1", user = "admin", password = "secret", domain = "", file = "", filePassword = "", thumbprint = "";
            uint flags = ForceTls;
            Assert.Equal(NoError, _console.ConsoleConnectionProps(ref description, ref host, ref user, ref password, ref domain, ref file, ref filePassword, ref thumbprint, ref flags, false, "Brand A"));

            Assert.Contains(_errors["AMTConsoleLogin_errHostNotSpecified"], driver.Result);
            Assert.Equal("pc2.example", host);
            Assert.Equal("Lab", description);
            Assert.Equal("admin", user);
            Assert.Equal("secret", password);
            Assert.Equal(ForceTls, flags);

            // Closed after a refused OK, the dialog confirms nothing.
            Task.Run(() =>
            {
                Form dialog = Next(f => f is AmtConsoleLogin);
                Do(dialog, () =>
                {
                    Find<TextBox>(dialog, "_textBoxHostname").Text = "";
                    Find<Button>(dialog, "_btnLogin").PerformClick();
                });
                Form box = Next(f => !(f is AmtConsoleLogin));
                Do(box, box.Close);
                TerminalTests.WaitFor(() => (bool)dialog.Invoke(new Func<bool>(() => dialog.ActiveControl is TextBox)));
                Do(dialog, dialog.Close);
            });
            Assert.Equal(UserCanceled, _console.ConsoleConnectionProps(ref description, ref host, ref user, ref password, ref domain, ref file, ref filePassword, ref thumbprint, ref flags, false, "Brand A"));
            Assert.Equal("pc2.example", host);
        }

        /// <summary>
        /// Logging in, the console window and its status, the server's certificate, the theme and
        /// closing the console: the reader holds the event log realm but not remote control.
        /// </summary>
        [Fact]
        public void LoginOpensTheConsoleWindowOverTlsAndConsoleCloseEndsIt()
        {
            using (new DeviceFixture())
            {
                string settings = SettingsFile();
                uint handle = Open("Brand A", settings);
                Assert.Equal(NoError, _console.ConsoleLogin(handle, "localhost", "reader", "Re@der123", "", "", "", "", 0));

                AmtConsoleControl window = Window();
                Assert.EndsWith(" - localhost / reader", OnWindow(window, () => window.Text));
                Assert.True(OnWindow(window, () => Find<TabControl>(window, "_mainTabControl").TabPages["_tabEventViewer"].Enabled));
                Assert.False(OnWindow(window, () => Find<TabControl>(window, "_mainTabControl").TabPages["_tabRemoteControl"].Enabled));
                TerminalTests.WaitFor(() => Shows(window, "_toolStripStatusLabelSecure"));
                X509Certificate2 device = new X509Certificate2(StandInFile("device.cer"));
                Assert.Equal(device.Thumbprint, CertificateHook.GetCaptureInfo("(console_" + handle + ")localhost").certificate.Thumbprint);

                Assert.Equal(NoError, _console.ConsoleSetTheme(handle, (uint)AmtUiTheme.System));
                Assert.IsType<ToolStripSystemRenderer>(OnWindow(window, () => ((ToolStripPanel)window.TsContainer).Renderer));

                Close(handle);
                Assert.True(window.IsDisposed);
                Assert.Contains("<Terminal>", File.ReadAllText(settings));
            }
        }

        [Fact]
        public void AWrongPasswordShowsTheAuthorizationError()
        {
            using (new DeviceFixture())
            {
                Assert.Contains(_errors["AMTConsoleLogin_errAuthorizationFailed"], FailedLogin("localhost", "admin", "wrong", 0));
            }
        }

        [Fact]
        public void AnUnknownHostShowsTheNameError()
        {
            Assert.Contains(_errors.Format("AMTConsoleLogin_errConnectionFailedNameUnresolved", "no-such-host.invalid"),
                FailedLogin("no-such-host.invalid", "admin", "P@ssw0rd", 0));
        }

        [Fact]
        public void LoginNeedsTheGeneralRealmBesideAnEventOrRemoteRealm()
        {
            string withoutGeneral = File.ReadAllText(StandInFile("device.xml"))
                .Replace("EventLogReaderRealm GeneralInfoAndSystemRelatedSettingsRealm", "EventLogReaderRealm");
            using (StartDevice(withoutGeneral, File.ReadAllBytes(StandInFile("device.pfx"))))
            {
                Assert.Contains(_errors["AMTConsoleLogin_errConnectionFailed"], FailedLogin("localhost", "reader", "Re@der123", 0));
                Assert.Empty(OpenForms().OfType<AmtConsoleControl>());
            }
        }

        /// <summary>
        /// With an untrusted certificate the TLS attempt fails and the plain one logs in, and the
        /// certificate seen is kept. With a wrong password too, the TLS failure is reported, not the
        /// plain attempt's 401; when the TLS port refuses the connection, the 401 is reported.
        /// </summary>
        [Fact]
        public void LoginTriesTlsFirstThenPlainHttpAndReportsTheTellingFailure()
        {
            string deviceXml = File.ReadAllText(StandInFile("device.xml"));
            using (StartDevice(deviceXml, Convert.FromBase64String(UntrustedPfx)))
            {
                uint handle = Open("Brand A");
                Assert.Equal(NoError, _console.ConsoleLogin(handle, "localhost", "admin", "P@ssw0rd", "", "", "", "", 0));
                AmtConsoleControl window = Window();
                TerminalTests.WaitFor(() => Shows(window, "_toolStripStatusLabelUnsecure"));
                CertificateHook.CaptureInfo seen = CertificateHook.GetCaptureInfo("(console_" + handle + ")localhost");
                Assert.Equal(SslPolicyErrors.RemoteCertificateChainErrors, seen.sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors);
                Close(handle);

                Assert.Contains(_errors["AMTConsoleLogin_errSecureConnectionFailed"], FailedLogin("localhost", "admin", "wrong", 0));

                Environment.SetEnvironmentVariable("DEVICE_HTTPS_PORT", ClosedPort().ToString());
                Assert.Contains(_errors["AMTConsoleLogin_errAuthorizationFailed"], FailedLogin("localhost", "admin", "wrong", 0));
            }
        }

        /// <summary>
        /// Logs in where the login must fail and returns what the error dialog showed; the login
        /// dialog is then closed, which cancels the login.
        /// </summary>
        private string FailedLogin(string host, string user, string password, uint flags)
        {
            uint handle = Open("Brand A");
            Task<string> driver = Task.Run(() =>
            {
                Form dialog = Next(f => f.GetType() == typeof(Form));
                string shown = (string)dialog.Invoke(new Func<string>(() => Texts(dialog)));
                Do(dialog, dialog.Close);
                // The login dialog is closed once the error dialog is gone and the login's completion
                // handler, which showed it, has returned.
                Form login = Next(f => f is AmtConsoleLogin && dialog.IsDisposed);
                Do(login, login.Close);
                return shown;
            });
            Assert.Equal(UserCanceled, _console.ConsoleLogin(handle, host, user, password, "", "", "", "", flags));
            Assert.Equal(NoError, _console.ConsoleClose(handle));
            return driver.Result;
        }

        /// <summary>
        /// Closes the console as a host does: the window refuses while its event log still loads.
        /// </summary>
        private void Close(uint handle)
        {
            uint result;
            for (int i = 0; (result = _console.ConsoleClose(handle)) == (uint)AmtConsoleErrors.ConsoleIsStillRunning && i < 150; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(NoError, result);
        }

        private uint Open(string brand, string settingsFile = null)
        {
            uint handle;
            Assert.Equal(NoError, _console.ConsoleOpen(settingsFile ?? SettingsFile(), 0, 0, out handle, brand));
            return handle;
        }

        private static string SettingsFile()
        {
            return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "settings.xml");
        }

        /// <summary>
        /// Starts the device stand-in with the device file and certificate given and points the
        /// library at it.
        /// </summary>
        private static DeviceServer StartDevice(string deviceXml, byte[] pfx)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, "device.xml"), deviceXml);
            File.WriteAllBytes(Path.Combine(folder, "device.pfx"), pfx);
            DeviceServer server = DeviceServer.Start(Path.Combine(folder, "device.xml"), 0, 0);
            Environment.SetEnvironmentVariable("DEVICE_HTTP_PORT", server.HttpPort.ToString());
            Environment.SetEnvironmentVariable("DEVICE_HTTPS_PORT", server.HttpsPort.ToString());
            return server;
        }

        private static int ClosedPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The device stand-in's file that the build copies beside the tests.
        /// </summary>
        private static string StandInFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// The open console window; the console thread adds it to the open forms once loaded.
        /// </summary>
        private static AmtConsoleControl Window()
        {
            AmtConsoleControl window = null;
            TerminalTests.WaitFor(() => (window = OpenForms().OfType<AmtConsoleControl>().FirstOrDefault(f => !f.IsDisposed)) != null);
            return window;
        }

        /// <summary>
        /// Whether the window's status strip shows the item.
        /// </summary>
        private static bool Shows(AmtConsoleControl window, string item)
        {
            return OnWindow(window, () =>
            {
                ToolStripItem shown = Find<StatusStrip>(window, "_statusStrip").Items[item];
                return shown != null && shown.Available;
            });
        }

        /// <summary>
        /// Reads from the console window on its own thread.
        /// </summary>
        private static T OnWindow<T>(AmtConsoleControl window, Func<T> read)
        {
            return (T)window.Invoke(read);
        }

        /// <summary>
        /// Waits for a visible form that matches. After 30 s the login dialogs are closed, which
        /// ends a login still waiting, and the wait fails.
        /// </summary>
        private static Form Next(Func<Form, bool> match)
        {
            for (int i = 0; i < 300; i++)
            {
                Form form = OpenForms().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(100);
            }
            foreach (Form login in OpenForms().OfType<AmtConsoleLogin>())
            {
                Do(login, login.Close);
            }
            throw new TimeoutException();
        }

        private static Form[] OpenForms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        /// <summary>
        /// Runs the action on the form's thread without waiting, since it may open a modal dialog.
        /// </summary>
        private static void Do(Form form, Action action)
        {
            form.BeginInvoke(new MethodInvoker(action));
        }

        private static string Texts(Control parent)
        {
            return string.Join("\n", parent.Controls.Cast<Control>().Select(c => c.Text + "\n" + Texts(c)));
        }

        #endregion

        #region TLS check

        [Fact]
        public void CheckTlsTellsAnUntrustedIssuerADroppedHandshakeAndNoListener()
        {
            using (TlsListener untrusted = new TlsListener(IPAddress.Loopback, new X509Certificate2(Convert.FromBase64String(UntrustedPfx), ""), false))
            using (TlsListener dropping = new TlsListener(IPAddress.Loopback, null, false))
            {
                CheckTls check = new CheckTls();
                Assert.True(check.Execute("localhost", untrusted.Port, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(CheckTls.ResultCode.invalid_ca, check.Result);

                Assert.True(check.Execute("localhost", dropping.Port, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(CheckTls.ResultCode.security_channel_error, check.Result);

                Assert.False(check.Execute("localhost", ClosedPort(), IntPtr.Zero, IntPtr.Zero));
            }
        }

        /// <summary>
        /// Needs the device stand-in's certificate trusted, as README's install step does.
        /// </summary>
        [Fact]
        public void CheckTlsTellsANameMismatchAMissingClientCertificateAndSuccess()
        {
            X509Certificate2 device = new X509Certificate2(StandInFile("device.pfx"), "");
            using (TlsListener plain = new TlsListener(IPAddress.Loopback, device, false))
            using (TlsListener ipv6 = new TlsListener(IPAddress.IPv6Loopback, device, false))
            using (TlsListener clientAuth = new TlsListener(IPAddress.Loopback, device, true))
            {
                CheckTls check = new CheckTls();
                Assert.True(check.Execute("localhost", plain.Port, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(CheckTls.ResultCode.success, check.Result);

                // The certificate names localhost and 127.0.0.1 only.
                Assert.True(check.Execute("::1", ipv6.Port, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(CheckTls.ResultCode.cert_cn_invalid, check.Result);

                Assert.True(check.Execute("localhost", clientAuth.Port, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal(CheckTls.ResultCode.client_auth_cert_needed, check.Result);
            }
        }

        /// <summary>
        /// Accepts connections and makes the server side of a TLS handshake with the certificate,
        /// or, without one, closes each connection at once.
        /// </summary>
        private sealed class TlsListener : IDisposable
        {
            private readonly TcpListener _listener;

            public TlsListener(IPAddress address, X509Certificate2 certificate, bool clientCertificateRequired)
            {
                _listener = new TcpListener(address, 0);
                _listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = _listener.AcceptTcpClient())
                            {
                                if (certificate == null)
                                {
                                    continue;
                                }
                                try
                                {
                                    SslStream stream = new SslStream(client.GetStream(), false, (sender, c, chain, errors) => c != null);
                                    stream.AuthenticateAsServer(certificate, clientCertificateRequired, SslProtocols.Tls12, false);
                                }
                                catch (Exception e) when (e is AuthenticationException || e is IOException)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
            }

            public void Dispose()
            {
                _listener.Stop();
            }
        }

        #endregion
    }
}
