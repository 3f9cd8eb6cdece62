/*
 * Wraps the native imrsdk.dll redirection library so that one instance drives one remote host:
 * serial text in both directions, and IDE redirection of two drive paths. Init loads the library
 * once per process, tracked by a static reference count under a static lock, then registers a
 * client whose numeric id all later native calls use. SetupCertificates writes temporary PEM files
 * and hands them to the library when TLS is on. StartSerialRedirect starts a polling thread that
 * raises SerialData, and StartRedirect opens and enables the IDE session. The stop methods and
 * Dispose close these, and the last Dispose closes the library and deletes its temporary .ini
 * file.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System;
using System.IO;
using System.Text;

using System.Security.Cryptography.X509Certificates;

namespace RALSATOR.RemoteStack
{
    //////////////////////////////////////////////////
    // Managed wrapper for AMT Redirect native functions
    //

    public class AmtRedirectorWrapper
    {
        #region Private Members

        /// <summary>
        /// Optional client certificate; SetupCertificates exports it to a PEM file only when TLS is
        /// used and this is not null.
        /// </summary>
        private readonly X509Certificate2 _Certificate;

        /// <summary>
        /// True while an IDE session is considered open; Dispose reads it to decide whether to call
        /// StopRedirect first.
        /// </summary>
        private bool redirect = false;
        private readonly string _RemoteHost;
        private readonly string _Username;
        private readonly string _Password;
        /// <summary>
        /// Chooses CLI_TLS over CLI_TCP when the client is added, in both AddIMRClient and Reset.
        /// </summary>
        private readonly bool _UseTls;

        /// <summary>
        /// uint.MaxValue marks "no registered client"; the public methods check it before touching
        /// the native session.
        /// </summary>
        private uint clientId = uint.MaxValue;
        /// <summary>
        /// Loop flag for SerialLoop: clearing it makes the polling thread return on its next pass.
        /// </summary>
        private bool SOL = false;
        /// <summary>
        /// Random per instance; sent as the client's 16-byte id to IMR_AddClient and reused when
        /// Reset re-adds the client.
        /// </summary>
        private Guid guid;
        /// <summary>
        /// Number of instances whose InternalInit has run; the first initializes the library and
        /// the Dispose that brings it back to 0 closes it.
        /// </summary>
        private static int libRefCounter = 0;
        /// <summary>
        /// Static, so it serializes native calls across all instances, not just within one.
        /// </summary>
        private static object GlobalLock = new object();
        private Thread listenerThread = null;
        private bool _isDisposed = false;
        private String _imrIniFileName = null; // OOB library uses stale file handle cache, so it needs to read .ini from disk.
        /// <summary>
        /// Temporary PEM paths written by SetupCertificates; CleanupCertFiles deletes them and
        /// resets the fields to null.
        /// </summary>
        private String _CaCertFileName = null;
        private String _clientCertFileName = null;




        #endregion

        #region PinvokeStuff

        /// <summary>
        /// Numeric values are passed straight to IMR_AddClient, so CLI_TCP must stay 1 and CLI_TLS
        /// 2.
        /// </summary>
        private enum IMRClientType
        {
            CLI_TCP = 1,
            CLI_TLS
        };

        /// <summary>
        /// Serialized as the first int of the command built by ExIDERSetDeviceState.
        /// </summary>
        private enum RedirectOperations
        {
            IDER_ENABLE,
            IDER_DISABLE,
            IDER_NOP
        };

        /// <summary>
        /// Returned as-is by every native call, so the order and values must match the library's
        /// codes, starting at IMR_RES_OK = 0.
        /// </summary>
        public enum IMRResult
        {
            IMR_RES_OK = 0,
            IMR_RES_ERROR,
            IMR_RES_INVALID_PARAMETER,
            IMR_RES_NOT_INITIALIZED,
            IMR_RES_ALREADY_INITIALIZED,
            IMR_RES_MEMALLOC_FAILED,
            IMR_RES_UNSUPPORTED,
            IMR_RES_CLIENT_NOT_FOUND,

            IMR_RES_DUPLICATE_CLIENT,
            IMR_RES_CLIENT_NOT_ACTIVE,
            IMR_RES_CLIENT_ACTIVE,

            IMR_RES_SESSION_ALREADY_OPEN,
            IMR_RES_SESSION_CLOSED,

            IMR_RES_SOCKET_ERROR,
            IMR_RES_UNKNOWN_PROTOCOL,
            IMR_RES_PROTOCOL_ALREADY_REGISTERED,

            IMR_RES_PENDING,
            IMR_RES_UNEXPECTED_PACKET,
            IMR_RES_TIMEOUT,
            IMR_RES_CORRUPT_PACKET,
            IMR_RES_OS_ERROR,

            IMR_RES_IDER_VERSION_NOT_SUPPORTED,
            IMR_RES_IDER_COMMAND_RUNNING,

            IMR_RES_STORAGE_FAILURE,

            IMR_RES_UNKNOWN,

            IMR_RES_AUTH_FAILED,

            IMR_RES_CLIENT_TYPE_UNKNOWN,
            IMR_RES_CLIENT_BUSY,
            IMR_RES_CLIENT_UNSUPPORTED,
            IMR_RES_CLIENT_ERROR,
            IMR_RES_NOT_ENOUGH_SPACE,
            IMR_RES_SESSION_LOOPBACK,
            IMR_RES_TLS_CONNECTION_FAILED,

            IMR_RES_COUNT,
            /// <summary>
            /// These two follow IMR_RES_COUNT and come from the wrapper itself, which maps
            /// DllNotFoundException and BadImageFormatException to them.
            /// </summary>
            IMR_RES_DLL_NOT_FOUND,
            IMR_RES_DLL_BAD_IMAGE
        };

        /// <summary>
        /// Serialized as the second int of the ExIDERSetDeviceState command, so these values go to
        /// the library unchanged.
        /// </summary>
        public enum RedirectState
        {
            IDER_SET_ONRESET = 0,
            IDER_SET_GRACEFULLY = 1,
            IDER_SET_IMMEDIATELY
        };

        /// <summary>
        /// Filled field by field by ExIDERGetSessionStatistics from ten consecutive native ints.
        /// </summary>
        public class AmtIdeStats
        {
            public bool error_state;
            public bool data_transfer;
            public UInt16 num_reopen;
            public UInt32 num_error;
            public UInt32 num_reset;
            public UInt32 last_cmd_length;
            public UInt32 data_sent;
            public UInt32 data_received;
            public UInt32 packets_sent;
            public UInt32 packets_received;
        };

        /// <summary>
        /// Built by ExGetClientInfo from a raw native buffer, not marshaled directly, so its layout
        /// need not match the native one.
        /// </summary>
        private struct ClientInfo
        {
            public IMRClientType type;
            public System.Net.IPAddress ip;
            public System.Guid guid;
        };

        // Native Functions
        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_Init(IntPtr versionInfo, [MarshalAs(UnmanagedType.LPStr)] string iniFilePath);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_Close();

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_GetErrorStringLen(IMRResult res, out int len);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_GetErrorString(IMRResult res, IntPtr errorString);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_SetCertificateInfo([MarshalAs(UnmanagedType.LPStr)] string root_cert, [MarshalAs(UnmanagedType.LPStr)] string private_cert, [MarshalAs(UnmanagedType.LPStr)] string cert_pass);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_AddClient(IMRClientType type, [MarshalAs(UnmanagedType.LPStr)] string ip, byte[] guid, out uint clientId);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_RemoveClient(uint clientId);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_RemoveAllClients();

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_GetAllClients(IntPtr client_list, out int list_size);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_GetClientInfo(uint clientId, IntPtr info);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_SOLOpenTCPSession(uint clientId, byte[] loginparams, IntPtr touts, IntPtr loopback);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_SOLCloseSession(uint clientId);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_SOLSendText(uint clientId, byte[] data, int len);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_SOLReceiveText(uint clientId, IntPtr data, ref int len);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDEROpenTCPSession(uint clientId, byte[] sessionparams, IntPtr touts, [MarshalAs(UnmanagedType.LPStr)] string drive0, [MarshalAs(UnmanagedType.LPStr)] string drive1);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDERCloseSession(uint clientId);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDERClientFeatureSupported(uint clientId, IntPtr supportedfeatures);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDERGetDeviceState(uint clientId, IntPtr state);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDERSetDeviceState(uint clientId, byte[] IDERDeviceCmd, IntPtr IDERDeviceResult);

        [DllImport("imrsdk.dll")]
        private static extern IMRResult IMR_IDERGetSessionStatistics(uint clientId, IntPtr IDERStatistics);
        #endregion

        #region Public Interface

        public bool RedirectActive
        {
            get { return redirect; }
        }

        public delegate void SerialDataHandler(AmtRedirectorWrapper wrapper, byte[] data, int len);

        /// <summary>
        /// Raised on the SerialLoop thread, not the caller's thread, once for each non-empty chunk
        /// of up to 1024 bytes.
        /// </summary>
        public event SerialDataHandler SerialData;

        /// <summary>
        /// Only stores settings and creates the GUID; no native call is made until Init.
        /// </summary>
        public AmtRedirectorWrapper(string ip, string username, string password, bool tls, X509Certificate2 cert)
        {
            _RemoteHost = ip;
            _Username = username;
            _Password = password;
            _Certificate = cert;
            guid = Guid.NewGuid();
            _UseTls = tls;
        }

        // Initialize Redirection
        public void Init()
        {
            // If InternalInit throws, Dispose undoes what did succeed (the reference count has
            // already been raised), so a failed Init leaves no count or client behind.
            try
            {
                InternalInit();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Tries three random names in the temp folder with FileMode.CreateNew, which fails if the
        /// file already exists; the filter retries only the first two IOExceptions, so a third
        /// failure's IOException reaches the caller.
        /// </summary>
        public static FileStream CreateTempFileStream(string extension)
        {
            for (int i = 0; i < 3; ++i)
            {
                try
                {
                    return new FileStream(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + extension, FileMode.CreateNew, FileAccess.ReadWrite);
                }
                catch (IOException) when (i < 2)
                {
                    continue;
                }
            }
            throw new IOException("Failed to create temp file");
        }

        /// <summary>
        /// Resolves a host name through DNS and returns its first address, or null when there are
        /// none or the lookup throws (the exception is logged).
        /// </summary>
        private static System.Net.IPAddress IPAddressByHost(string host)
        {
            try
            {
                System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(host);
                if (hostEntry.AddressList.Length > 0)
                    return hostEntry.AddressList[0];
		else
		    return null;
            }
            catch (Exception e)
            {
                CalteRixLogWriter.Instance.WriteLog(e);
                return null;
            }
        }

        /// <summary>
        /// Runs only for the first instance, inside GlobalLock. It writes a minimal .ini (debug
        /// level 0, storage disabled), keeps its path for deletion when the library closes, and
        /// passes that path to IMR_Init.
        /// </summary>
        private void InitIMR()
        {
            FileStream tempIni = CreateTempFileStream(".ini");
            _imrIniFileName = tempIni.Name;
            byte[] data = System.Text.Encoding.Default.GetBytes("[COMMON]\r\nDebug_Level=0\r\nStorage_Enabled=0\r\n");
            tempIni.Write(data, 0, data.Length);
            tempIni.Close();
            IMR_Init(new IntPtr(0), _imrIniFileName);

            //
            // Clear all sessions as clients are deleted
            // on host dissconnect or Dispose() is
            // not always called.
            //
            uint[] clientList = ExGetClientList();
            // The first call after loading removes every client the library still lists, since the
            // clients of earlier instances may never have been removed.
            if (clientList != null && clientList.Length > 0)
            {
                foreach (uint client in clientList)
                    IMR_RemoveClient(client);
            }
        }

        /// <summary>
        /// Registers the host with the library. On IMR_RES_DUPLICATE_CLIENT it searches the
        /// existing clients for one whose resolved IP equals the host's resolved IP and adopts it,
        /// reporting OK; other failures set the id to uint.MaxValue.
        /// </summary>
        private IMRResult AddIMRClient(out uint client, string host)
        {
            IMRResult result;
            IMRClientType clientType = IMRClientType.CLI_TCP;

            if (_UseTls)
            {
                clientType = IMRClientType.CLI_TLS;
            }

            result = IMR_AddClient(clientType, host, guid.ToByteArray(), out client);
            if (result != IMRResult.IMR_RES_OK)
            {
                if (result == IMRResult.IMR_RES_DUPLICATE_CLIENT)
                {
                    uint[] clients = ExGetClientList();
                    System.Net.IPAddress hostIP = IPAddressByHost(host);
                    foreach (uint client1 in clients)
                    {
                        ClientInfo info = ExGetClientInfo(client1);
                        // A client matches only when DNS resolution of the host succeeded; if none
                        // matches, the duplicate result is returned unchanged.
                        if (hostIP != null && hostIP.Equals(info.ip))
                        {
                            // Writes the field directly; InternalInit passes clientId as the out
                            // argument, so this is the same variable as client.
                            clientId = client1;
                            result = IMRResult.IMR_RES_OK;
                            break;
                        }
                    }

                }
                else
                {
                    client = uint.MaxValue;
                }
            }
            return result;

        }

        private void InternalInit()
        {
            try
            {
                IMRResult result;
                lock (GlobalLock)
                {
                    // Post-increment: only the call that finds the counter at 0 initializes the
                    // library, for example the first of three instances; the other two only add
                    // their client.
                    if (libRefCounter++ == 0)
                    {
                        InitIMR();
                    }
                    result = AddIMRClient(out clientId, _RemoteHost);
                    // Checked before the result, so a failed add raises the generic "Unable Add
                    // client" error rather than the coded one.
                    if (clientId == uint.MaxValue)
                    {
                        throw new AmtRedirectorWrapperException("Unable Add client");
                    }
                    if (result != IMRResult.IMR_RES_OK)
                    {
                        throw new AmtRedirectorWrapperException(result, RemoteErrorStatus.LibraryInit);
                    }
                }
            }
            // Catch DLL not found issues.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                throw new AmtRedirectorWrapperException(IMRResult.IMR_RES_DLL_NOT_FOUND, RemoteErrorStatus.LibraryInit);
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
                throw new AmtRedirectorWrapperException(IMRResult.IMR_RES_DLL_BAD_IMAGE, RemoteErrorStatus.LibraryInit);
            }
        }

        /// <summary>
        /// Deletes whichever temporary PEM files exist and clears the fields, so calling it again
        /// does nothing.
        /// </summary>
        private void CleanupCertFiles()
        {
            if (_CaCertFileName != null)
            {
                File.Delete(_CaCertFileName);
                _CaCertFileName = null;
            }
            if (_clientCertFileName != null)
            {
                File.Delete(_clientCertFileName);
                _clientCertFileName = null;
            }
        }

        /// <summary>
        /// Deletes files from any earlier call first, so repeated setups do not leave old PEMs
        /// behind; with TLS off it stops there.
        /// </summary>
        public void SetupCertificates()
        {
            CleanupCertFiles();

            if (!_UseTls)
                return;

            FileStream tempRootCert = CreateTempFileStream(".pem");
            _CaCertFileName = tempRootCert.Name;
            // The CA file holds all trusted roots, exported in PEM by CertificateOperations.
            CertificateOperations.AllTrustedRootsToPemFile(tempRootCert);
            tempRootCert.Close();

            string password = null;
            if (_Certificate != null)
            {
                FileStream tempClientCert = CreateTempFileStream(".pem");
                _clientCertFileName = tempClientCert.Name;
                // A random file name serves as a throwaway password that protects the exported
                // private key and is passed to the library alongside it.
                password = Path.GetRandomFileName();
                CertificateOperations.CertAndKeyToPemFile2(_Certificate, tempClientCert, password);
                tempClientCert.Close();
            }

            try
            {
                IMRResult result;
                // With no client certificate, the client file name and password are both passed as
                // null and only the CA file is set.
                result = IMR_SetCertificateInfo(
                            _CaCertFileName,
                            _clientCertFileName,
                            password);
                if (result != IMRResult.IMR_RES_OK)
                {
                    throw new AmtRedirectorWrapperException(result, RemoteErrorStatus.Certificate);
                }
            }
            // Catch DLL not found issues, since these are not really errors but they will
            // prevent the call from working, it's reasonable to catch them here.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                throw new AmtRedirectorWrapperException(IMRResult.IMR_RES_DLL_NOT_FOUND, RemoteErrorStatus.Certificate);
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
                throw new AmtRedirectorWrapperException(IMRResult.IMR_RES_DLL_BAD_IMAGE, RemoteErrorStatus.Certificate);
            }
        }


        /// <summary>
        /// Returns false only when no client is registered. A failed open throws, but missing-DLL
        /// errors are only logged, and the flag and listener thread are still started.
        /// </summary>
        public bool StartSerialRedirect()
        {
            if (clientId == uint.MaxValue)
                return false;

            lock (GlobalLock)
            {
                try
                {
                    IMRResult result = ExSOLOpenTCPSession(clientId, _Username, _Password);
                    if (result != IMRResult.IMR_RES_OK)
                    {
                        throw new AmtRedirectorWrapperException(result, RemoteErrorStatus.SOL);
                    }
                }
                // Catch DLL not found issues, since these are not really errors but they will
                // prevent the call from working, it's reasonable to catch them here.
                catch (DllNotFoundException dllNotFound)
                {
                    CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                }
                // Catch x86/x64 DLL Load issues.
                catch (BadImageFormatException badImage)
                {
                    CalteRixLogWriter.Instance.WriteLog(badImage);
                }

            }
            // Set before the thread starts so that SerialLoop's first check sees true.
            SOL = true;

            listenerThread = new Thread(new ThreadStart(SerialLoop));
            listenerThread.Start();
            return true;
        }

        /// <summary>
        /// Clears the flag, then interrupts the listener and waits up to one second before aborting
        /// it, so no receive call runs while the session is closed.
        /// </summary>
        public void StopSerialRedirect()
        {
            if (!SOL)
                return;
            SOL = false;
            if (listenerThread != null && listenerThread.IsAlive)
            {
                listenerThread.Interrupt();
                if (!listenerThread.Join(1000))
                {
                    listenerThread.Abort();
                    listenerThread.Join();
                }
            }
            // The native close happens under GlobalLock after the thread has stopped; its result
            // is ignored.
            lock (GlobalLock)
            {
                listenerThread = null;
                try
                {
                    IMR_SOLCloseSession(clientId);
                }
                // Catch DLL not found issues, since these are not really errors but they will
                // prevent the call from working, it's reasonable to catch them here.
                catch (DllNotFoundException dllNotFound)
                {
                    CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                }
                // Catch x86/x64 DLL Load issues.
                catch (BadImageFormatException badImage)
                {
                    CalteRixLogWriter.Instance.WriteLog(badImage);
                }
            }
            CleanupCertFiles();
        }

        /// <summary>
        /// Sends text over the serial session encoded with Encoding.Default; without a registered
        /// client it throws a plain Exception.
        /// </summary>
        public void Write(string text)
        {
            if (clientId == uint.MaxValue)
            {
                throw new Exception("AmtRedirectorWrapper:");
            }
            byte[] buffer = System.Text.Encoding.Default.GetBytes(text);
            try
            {
                IMR_SOLSendText(clientId, buffer, buffer.Length);
            }
            // Catch DLL not found issues, since these are not really errors but they will
            // prevent the call from working, it's reasonable to catch them here.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
            }

        }

        /// <summary>
        /// Sends the whole buffer; buffer.Length is the length passed to the library.
        /// </summary>
        public void Write(byte[] buffer)
        {
            if (clientId == uint.MaxValue)
            {
                throw new Exception("AmtRedirectorWrapper:");
            }
            try
            {
                IMR_SOLSendText(clientId, buffer, buffer.Length);
            }
            // Catch DLL not found issues, since these are not really errors but they will
            // prevent the call from working, it's reasonable to catch them here.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
            }
        }


        /// <summary>
        /// Polls ExSOLReceiveText while SOL is true; empty or failed reads wait 100 ms so an idle
        /// session does not spin the CPU.
        /// </summary>
        private void SerialLoop()
        {
            try
            {
                while (SOL)
                {
                    byte[] data = ExSOLReceiveText(clientId);
                    if (data != null)
                    {
                        SerialData?.Invoke(this, data, data.Length);
                    }
                    else
                    {
                        // Checks the flag again before sleeping so a stop requested during the
                        // read ends the loop without a 100 ms delay.
                        if (!SOL)
                            return;
                        Thread.Sleep(100);
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
            }
        }

        /// <summary>
        /// Opens the IDE session with the stored credentials and the two drive paths, then enables
        /// the device with the requested timing. A failed open throws; missing-DLL errors are only
        /// logged and the enable still runs.
        /// </summary>
        public bool StartRedirect(string drive0, string drive1, RedirectState state)
        {
            if (clientId == uint.MaxValue)
                return false;
            IMRResult result;
            try
            {
                result = ExIDEROpenTCPSession2(clientId, _Username, _Password, drive0, drive1);
                if (result != IMRResult.IMR_RES_OK)
                {
                    throw new AmtRedirectorWrapperException(result, RemoteErrorStatus.IDER);
                }
            }
            // Catch DLL not found issues, since these are not really errors but they will
            // prevent the call from working, it's reasonable to catch them here.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
            }
            redirect = true;
            lock (GlobalLock)
            {
                // The enable result is ignored; true is returned once the open did not throw.
                ExIDERSetDeviceState(clientId, RedirectOperations.IDER_ENABLE, state);
            }
            return true;
        }

        /// <summary>
        /// Disables the device immediately, then closes the session; redirect is cleared only when
        /// the close reports OK, and that outcome is what the method returns.
        /// </summary>
        public bool StopRedirect()
        {
            if (clientId == uint.MaxValue)
                return false;
            ExIDERSetDeviceState(clientId, RedirectOperations.IDER_DISABLE, RedirectState.IDER_SET_IMMEDIATELY);
            bool val;
            lock (GlobalLock)
            {
                val = ExIDERCloseSession(clientId);
            }
            if (val)
            {
                redirect = false;
            }
            CleanupCertFiles();
            return val;
        }

        /// <summary>
        /// Idempotent through _isDisposed. The order matters: the loop flag is cleared first, an
        /// open IDE session is stopped while the client still exists, then the client is removed
        /// and finally the library reference is released.
        /// </summary>
        public void Dispose()
        {
            if (_isDisposed)
                return;

            SOL = false;

            if (redirect)
                StopRedirect();

            // Stop listener thread
            if (listenerThread != null)
            {
                // Only interrupted, not joined; with SOL already false the thread exits on its own
                // after its current read.
                listenerThread.Interrupt();
            }
            listenerThread = null;

            if (clientId != uint.MaxValue)
            {
                try
                {
                    IMR_RemoveClient(clientId);
                }
                // Catch DLL not found issues, since these are not really errors but they will
                // prevent the call from working, it's reasonable to catch them here.
                catch (DllNotFoundException dllNotFound)
                {
                    CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                }
                // Catch x86/x64 DLL Load issues.
                catch (BadImageFormatException badImage)
                {
                    CalteRixLogWriter.Instance.WriteLog(badImage);
                }
            }
            clientId = uint.MaxValue;

            //
            // Close library connection for all client connections
            //
            lock (GlobalLock)
            {
                // The last instance to dispose closes the library and deletes the .ini written by
                // InitIMR.
                if (--libRefCounter == 0)
                {
                    try
                    {
                        IMR_Close();
                    }
                    // Catch DLL not found issues, since these are not really errors but they will
                    // prevent the call from working, it's reasonable to catch them here.
                    catch (DllNotFoundException dllNotFound)
                    {
                        CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                    }
                    // Catch x86/x64 DLL Load issues.
                    catch (BadImageFormatException badImage)
                    {
                        CalteRixLogWriter.Instance.WriteLog(badImage);
                    }
                    if (_imrIniFileName != null)
                    {
                        // The .ini path lives in the instance that ran InitIMR, so only a file
                        // held by the instance that brings the count to 0 gets deleted here.
                        File.Delete(_imrIniFileName);
                        _imrIniFileName = null;
                    }
                }
            }
            _isDisposed = true;
        }

        /// <summary>
        /// Replaces the client: removes the current id, clears redirect and adds the host again
        /// with the same GUID. The results of both native calls are ignored.
        /// </summary>
        public void Reset()
        {
            lock (GlobalLock)
            {
                try
                {
                    IMR_RemoveClient(clientId);
                    redirect = false;

                    // The client is re-added with the same GUID and host over the transport chosen
                    // at construction. The new id replaces clientId.
                    IMR_AddClient(_UseTls ? IMRClientType.CLI_TLS : IMRClientType.CLI_TCP, _RemoteHost, guid.ToByteArray(), out clientId);
                }
                // Catch DLL not found issues, since these are not really errors but they will
                // prevent the call from working, it's reasonable to catch them here.
                catch (DllNotFoundException dllNotFound)
                {
                    CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                    return;
                }
                // Catch x86/x64 DLL Load issues.
                catch (BadImageFormatException badImage)
                {
                    CalteRixLogWriter.Instance.WriteLog(badImage);
                    return;
                }
            }
        }
        #endregion

        #region External Function Wrappers


        // Get Error String
        private static string ExGetErrorString(IMRResult error)
        {
            int len = 0;
            IMR_GetErrorStringLen(error, out len);

            IntPtr str = Marshal.AllocHGlobal(len);
            IMR_GetErrorString(error, str);
            String str_res = Marshal.PtrToStringAnsi(str, len - 1);
            Marshal.FreeHGlobal(str);

            return str_res;
        }

        //
        // Return a list of clients for current user.
        //
        private static uint[] ExGetClientList()
        {
            int list_count;

            if (IMR_GetAllClients(IntPtr.Zero, out list_count) != IMRResult.IMR_RES_OK)
                return null;

            IntPtr list = Marshal.AllocHGlobal(sizeof(int) * list_count);
            if (IMR_GetAllClients(list, out list_count) != IMRResult.IMR_RES_OK)
            {
                Marshal.FreeHGlobal(list);
                return null;
            }

            uint[] arr = new uint[list_count];
            for (int i = 0; i < list_count; ++i)
                arr[i] = unchecked(((uint)Marshal.ReadInt32(list, i * sizeof(int))));
            Marshal.FreeHGlobal(list);
            return arr;
        }

        //
        // Ret client info for clientId
        //
        private static ClientInfo ExGetClientInfo(uint clientId)
        {
            lock (GlobalLock)
            {
                const int IMR_MAX_GUID_LEN = 16;

                const int IMR_ClientInfo_GuidOffset = 132;
                const int IMR_ClientInfo_Size = IMR_ClientInfo_GuidOffset + IMR_MAX_GUID_LEN;

                IntPtr info = Marshal.AllocHGlobal(IMR_ClientInfo_Size);
                IMR_GetClientInfo(clientId, info);
                ClientInfo ret = new ClientInfo();
                ret.type = (IMRClientType)Marshal.ReadInt32(info, 0);
                // Reads the first 132 bytes as characters; dropping the first four (the length of
                // "PAC:") skips the type int, and the string is cut at the first NUL, which must
                // lie within those bytes.
                string ip = Marshal.PtrToStringAnsi(info, IMR_ClientInfo_GuidOffset);
                ip = ip.Substring("PAC:".Length);
                ip = ip.Substring(0, ip.IndexOf("\0"));
                // The host string is resolved again through DNS; if nothing comes back, a default
                // ClientInfo with a null ip is returned.
                System.Net.IPAddress[] addresses = System.Net.Dns.GetHostAddresses(ip);
                if (addresses == null || addresses.Length == 0)
                {
                    Marshal.FreeHGlobal(info);
                    return default(ClientInfo);
                }
                else
                {
                    ret.ip = addresses[0];
                }

                byte[] bytes = new byte[IMR_MAX_GUID_LEN];
                for (int i = 0; i < IMR_MAX_GUID_LEN; ++i)
                    bytes[i] = Marshal.ReadByte(info, i + IMR_ClientInfo_GuidOffset);
                ret.guid = new Guid(bytes);
                Marshal.FreeHGlobal(info);
                return ret;
            }
        }

        /// <summary>
        /// Packs the credentials into a zeroed 256-byte block, username at 0 and password at 128,
        /// each ending at the first zero byte; a name of 128 or more encoded bytes has no
        /// terminator, and more than 128 password bytes makes GetBytes throw ArgumentException.
        /// </summary>
        private static IMRResult ExSOLOpenTCPSession(uint clientId, string username, string password)
        {
            byte[] login = new byte[2 * 128];
            System.Text.Encoding.Default.GetBytes(username, 0, username.Length, login, 0);
            System.Text.Encoding.Default.GetBytes(password, 0, password.Length, login, 128);
            return IMR_SOLOpenTCPSession(clientId, login, IntPtr.Zero, IntPtr.Zero);
        }

        private static bool ExSOLCloseSession(uint clientId)
        {
            return IMR_SOLCloseSession(clientId) == IMRResult.IMR_RES_OK;
        }

        /// <summary>
        /// len goes in as the 1024-byte capacity and comes back as the count received; a failure or
        /// 0 bytes returns null, which SerialLoop treats as "no data".
        /// </summary>
        private static byte[] ExSOLReceiveText(uint clientId)
        {
            IntPtr buffer = Marshal.AllocHGlobal(1024);
            int len = 1024;
            IMRResult res = IMR_SOLReceiveText(clientId, buffer, ref len);
            if (res != IMRResult.IMR_RES_OK || len == 0)
            {
                Marshal.FreeHGlobal(buffer);
                return null;
            }
            byte[] ret = new byte[len];
            for (int i = 0; i < len; ++i)
                ret[i] = Marshal.ReadByte(buffer, i);
            Marshal.FreeHGlobal(buffer);
            return ret;
        }

        private static bool ExIDEROpenTCPSession(uint clientId, string username, string password, string drive0, string drive1)
        {
            byte[] login = new byte[2 * 128];
            System.Text.Encoding.Default.GetBytes(username, 0, username.Length, login, 0);
            System.Text.Encoding.Default.GetBytes(password, 0, password.Length, login, 128);
            return IMR_IDEROpenTCPSession(clientId, login, IntPtr.Zero, drive0, drive1) == IMRResult.IMR_RES_OK;
        }

        /// <summary>
        /// Same login layout as ExSOLOpenTCPSession, but returns the native result so StartRedirect
        /// can throw a coded error.
        /// </summary>
        private static IMRResult ExIDEROpenTCPSession2(uint clientId, string username, string password, string drive0, string drive1)
        {
            byte[] login = new byte[2 * 128];
            System.Text.Encoding.Default.GetBytes(username, 0, username.Length, login, 0);
            System.Text.Encoding.Default.GetBytes(password, 0, password.Length, login, 128);
            return IMR_IDEROpenTCPSession(clientId, login, IntPtr.Zero, drive0, drive1);
        }

        private static bool ExIDERCloseSession(uint clientId)
        {
            return IMR_IDERCloseSession(clientId) == IMRResult.IMR_RES_OK;
        }

        /// <summary>
        /// Builds a 16-byte command of four little-endian ints (operation, state, 2, 0) and reads
        /// the first int of an 8-byte result; success needs both IMR_RES_OK and that int equal to
        /// 1.
        /// </summary>
        private static bool ExIDERSetDeviceState(uint clientId, RedirectOperations operation, RedirectState state)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(BitConverter.GetBytes((int)operation), 0, sizeof(int));
            stream.Write(BitConverter.GetBytes((int)state), 0, sizeof(int));
            stream.Write(BitConverter.GetBytes(2), 0, sizeof(int));
            stream.Write(BitConverter.GetBytes(0), 0, sizeof(int));

            byte[] buff = stream.ToArray();
            IntPtr ret = Marshal.AllocHGlobal(2 * sizeof(int));
            IMRResult imrRes = IMR_IDERSetDeviceState(clientId, buff, ret);
            int val = Marshal.ReadInt32(ret, 0);
            Marshal.FreeHGlobal(ret);
            return (imrRes == IMRResult.IMR_RES_OK && val == 1);
        }

        /// <summary>
        /// Reads session statistics; a null result while redirect is set is taken as a closed
        /// session and clears redirect.
        /// </summary>
        public AmtIdeStats GetRedirectorStats()
        {
            AmtIdeStats ret = ExIDERGetSessionStatistics(clientId);
            if ((ret == null) && (redirect == true))
                redirect = false;
            if ((ret != null) && (redirect == true))
                redirect = true;
            return ret;
        }

        //
        // returns required structure
        //
        private static AmtIdeStats ExIDERGetSessionStatistics(uint clientId)
        {
            IntPtr input = Marshal.AllocHGlobal(sizeof(int) * 10);
            try
            {
                if (IMR_IDERGetSessionStatistics(clientId, input) != IMRResult.IMR_RES_OK)
                {
                    Marshal.FreeHGlobal(input);
                    return null;
                }
            }
            // Catch DLL not found issues, since these are not really errors but they will
            // prevent the call from working, it's reasonable to catch them here.
            catch (DllNotFoundException dllNotFound)
            {
                CalteRixLogWriter.Instance.WriteLog(dllNotFound);
                return null;
            }
            // Catch x86/x64 DLL Load issues.
            catch (BadImageFormatException badImage)
            {
                CalteRixLogWriter.Instance.WriteLog(badImage);
                return null;
            }

            AmtIdeStats ret = new AmtIdeStats();
            // Each flag is true when its native int is not 0.
            ret.error_state = Marshal.ReadInt32(input, sizeof(int) * 0) != 0;
            ret.data_transfer = Marshal.ReadInt32(input, sizeof(int) * 1) != 0;
            // The counters are truncated through unchecked casts, so for example 70000 read as
            // num_reopen becomes 4464 (70000 - 65536); num_error and num_reset also pass through
            // UInt16 before widening back to UInt32.
            ret.num_reopen = unchecked((UInt16)Marshal.ReadInt32(input, sizeof(int) * 2));
            ret.num_error = unchecked((UInt16)Marshal.ReadInt32(input, sizeof(int) * 3));
            ret.num_reset = unchecked((UInt16)Marshal.ReadInt32(input, sizeof(int) * 4));
            ret.last_cmd_length = unchecked((UInt32)Marshal.ReadInt32(input, sizeof(int) * 5));
            ret.data_sent = unchecked((UInt32)Marshal.ReadInt32(input, sizeof(int) * 6));
            ret.data_received = unchecked((UInt32)Marshal.ReadInt32(input, sizeof(int) * 7));
            ret.packets_sent = unchecked((UInt32)Marshal.ReadInt32(input, sizeof(int) * 8));
            ret.packets_received = unchecked((UInt32)Marshal.ReadInt32(input, sizeof(int) * 9));
            Marshal.FreeHGlobal(input);
            return ret;
        }
        #endregion

    };

}
